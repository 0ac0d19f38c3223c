/*
 * Links UI markers into a parent-child tree and keeps their visibility in step with it. A point
 * with at least one kid is shown, and losing its last kid hides it. Showing or hiding a point also
 * adds it to or removes it from its parent's kids, so these changes climb the tree through AddKid,
 * RemoveKid and HideOrShow.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPoint : MonoBehaviour
{
    public bool isParent = false;
    public bool IsParent { get { return isParent; } set { isParent = value; } }
    public List<UIPoint> Kids = new List<UIPoint>();
    public UIPoint parent;

    private void Awake()
    {
    }

    private void Start()
    {
    }

    public void AddKid(UIPoint kid)
    {
        if (!Kids.Contains(kid))
        {
            Kids.Add(kid);

            if (Kids.Count > 0)
            {
                HideOrShow(true);
            }
        }
    }

    public void RemoveKid(UIPoint kid)
    {
        if (Kids.Contains(kid))
        {
            Kids.Remove(kid);

            if (Kids.Count <= 0)
            {
                HideOrShow(false);
            }
        }
    }

    public void SetParentPoint(UIPoint _parent)
    {
        if (parent != null && parent != _parent)
            parent.RemoveKid(this);
        if (_parent == null)
        {
            parent = null;
            return;
        }
        parent = _parent;
        if (!_parent.Kids.Contains(this))
        {
            _parent.AddKid(this);
        }
        HideOrShow(true);
    }

    private void OnDisable()
    {
    }

    private void OnDestroy()
    {
        // Destroying a point detaches it from its parent, which hides the parent too if that
        // parent had no other kids.
        HideOrShow(false);
    }

    public void HideOrShow(object obj)
    {
        // obj must be a boxed bool; any other value throws InvalidCastException.
        bool _isShow = (bool)obj;
        if (!_isShow)
        {
            if (parent != null)
                parent.RemoveKid(this);
        }
        else
        {
            if (parent != null)
                parent.AddKid(this);
        }
        gameObject.SetActive(_isShow);
        
    }

}

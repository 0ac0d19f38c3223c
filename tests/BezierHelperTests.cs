/*
 * Checks the curve helpers against hand-worked values: sampling a curve through several control
 * points, the weights of a three-point curve at its middle, and curve length against a fine sum of
 * chords. Vectors are compared through Near.
 */
using System.Collections.Generic;
using Game.Utils;
using UnityEngine;
using Xunit;

public class BezierHelperTests
{
    /// <summary>
    /// Assert.Equal with a precision rounds both floats to 4 decimal places, so small float error
    /// between two ways of computing a point still passes.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 4);
        Assert.Equal(expected.y, actual.y, 4);
        Assert.Equal(expected.z, actual.z, 4);
    }

    [Fact]
    public void PointsStartAtTheFirstControlPointAndNeverEmitTheLast()
    {
        List<Vector3> keyPoints = new List<Vector3> { new Vector3(0, 0, 0), new Vector3(1, 2, 0), new Vector3(4, 0, 1), new Vector3(5, 5, 5) };

        List<Vector3> points = BezierHelper.CreateBezierPoints(keyPoints, 4);

        // Four points come back; the first equals the first control point and the fourth equals
        // the curve at t = 0.75, while the curve only reaches (5, 5, 5) at t = 1.
        Assert.Equal(4, points.Count);
        Near(keyPoints[0], points[0]);
        Near(BezierHelper.MultiPointBezier(keyPoints, 0.75f), points[3]);
        Near(keyPoints[3], BezierHelper.MultiPointBezier(keyPoints, 1));
    }

    [Fact]
    public void ThreePointsAtTheMiddleAreWeightedAQuarterAHalfAndAQuarter()
    {
        Vector3 a = new Vector3(0, 0, 0), b = new Vector3(2, 4, 8), c = new Vector3(4, 0, 0);

        // At t = 0.5 the weights are 0.25, 0.5 and 0.25: 0.5 × (2, 4, 8) + 0.25 × (4, 0, 0) = (2,
        // 2, 4), and both helpers must agree.
        Near(new Vector3(2, 2, 4), BezierHelper.MultiPointBezier(new List<Vector3> { a, b, c }, 0.5f));
        Near(new Vector3(2, 2, 4), BezierHelper.GetCurvePoint(a, b, c, 0.5f));
    }

    [Fact]
    public void CurveLengthIsTheSumOfManyShortChords()
    {
        Vector3 a = new Vector3(0, 0, 0), b = new Vector3(3, 6, 0), c = new Vector3(8, 1, 0);
        float chords = 0;
        Vector3 last = a;
        for (int i = 1; i <= 2000; i++)
        {
            Vector3 next = BezierHelper.GetCurvePoint(a, b, c, i / 2000f);
            Vector3 step = next - last;
            chords += Mathf.Sqrt(step.x * step.x + step.y * step.y);
            last = next;
        }

        Assert.Equal(chords, BezierHelper.GetCurveLenght(a, b, c), 2);
        // With the middle control point halfway along (0, 0)–(3, 4) the curve is that straight
        // segment, so its length is exactly 5.
        Assert.Equal(5, BezierHelper.GetCurveLenght(a, new Vector3(1.5f, 2, 0), new Vector3(3, 4, 0)), 4);
    }
}

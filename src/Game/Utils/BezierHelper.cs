/*
 * Evaluates Bezier curves. CreateBezierPoints samples a curve with any number of control points by
 * calling MultiPointBezier, which sums Bernstein terms built from PowFloat and
 * BinomialCoefficient. GetCurvePoint is the fixed three-point form, and GetCurveLenght gives that
 * three-point curve's length from a closed-form integral in CalculateCalculusValue.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
namespace Game.Utils
{
    /// <summary>
    /// 贝塞尔点帮助类
    /// </summary>
    public class BezierHelper
    {
        /// <summary>
        /// 获取贝塞尔曲线点集
        /// </summary>
        /// <param name="keypoints">控制点集</param>
        /// <param name="pointsAmount">最终的点数</param>
        public static List<Vector3> CreateBezierPoints(List<Vector3> keyPoints, int pointsAmount)
        {
            // A negative count makes the List constructor throw, and a count of zero returns an
            // empty list.
            List<Vector3> bezierPoints = new List<Vector3>(pointsAmount);

            float t;
            for (int i = 0; i < pointsAmount; i++)
            {
                // t runs from 0 up to (n-1)/n and never reaches 1, so the last control point is
                // not sampled: with 4 points, t is 0, 0.25, 0.5 and 0.75.
                t = (float) i / pointsAmount;
                Vector3 bezierPoint = MultiPointBezier(keyPoints, t);
                bezierPoints.Add(bezierPoint);
            }

            return bezierPoints;
        }

        /// <summary>
        /// 根据Bezier公式获得n个控制点当前时间下的Bezier曲线上的点 ----推进公式计算Bezier
        /// </summary>
        /// <param name="keyPoints">Bezier曲线的控制点</param>
        /// <param name="t">当前的时间t,范围在0到1之间</param>
        public static Vector3 MultiPointBezier(List<Vector3> keyPoints, float t)
        {
            // Each point is weighted by C(n-1,i)(1-t)^(n-1-i)t^i. Math.Pow(0,0) is 1, so t = 0
            // returns the first point exactly. An empty list gives (0,0,0), and a single point
            // returns itself.
            int n = keyPoints.Count;
            float x = 0;
            float y = 0;
            float z = 0;

            for (int i = 0; i < n; i++)
            {
                Vector3 p = keyPoints[i];
                x += p.x * PowFloat((1 - t), n - 1 - i) * PowFloat(t, i) * BinomialCoefficient(n - 1, i);
                y += p.y * PowFloat((1 - t), n - 1 - i) * PowFloat(t, i) * BinomialCoefficient(n - 1, i);
                z += p.z * PowFloat((1 - t), n - 1 - i) * PowFloat(t, i) * BinomialCoefficient(n - 1, i);
            }

            return new Vector3(x, y, z);
        }


        /// <summary>
        /// Bezier曲线公式 得到某个时间下的点
        /// </summary>
        /// <param name="_p0"></param>
        /// <param name="_p1"></param>
        /// <param name="_p2"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public static Vector3 GetCurvePoint(Vector3 _p0, Vector3 _p1, Vector3 _p2, float t)
        {
            // At t = 0.5 the weights are 0.25, 0.5 and 0.25.
            float x = (1 - t) * (1 - t) * _p0.x + 2 * t * (1 - t) * _p1.x + t * t * _p2.x;
            float y = (1 - t) * (1 - t) * _p0.y + 2 * t * (1 - t) * _p1.y + t * t * _p2.y;
            float z = (1 - t) * (1 - t) * _p0.z + 2 * t * (1 - t) * _p1.z + t * t * _p2.z;
            return new Vector3(x, y, z);
        }

        public static float GetCurveLenght(Vector3 vecA, Vector3 vecB, Vector3 vecC)
        {
            // Only x and y enter the length; z is ignored. For example, (0,0), (1,0), (2,0) gives
            // i = 0, so the length is sqrt(4) times 1 minus 0, which is 2.
            return CalculateCalculusValue(1, vecA, vecB, vecC) - CalculateCalculusValue(0, vecA, vecB, vecC);
        }

        private static float CalculateCalculusValue(float t, Vector3 vecA, Vector3 vecB, Vector3 vecC)
        {
            // The curve's derivative is 2i·t + j, so its squared speed is v1·t² + v2·t + v3; the
            // return value is the antiderivative of the square root of that, evaluated at t.
            Vector3 i = vecA + vecC - 2 * vecB;
            Vector3 j = 2 * (vecB - vecA);
            float v1 = 4 * (i.x * i.x + i.y * i.y);
            float v2 = 4 * (i.x * j.x + i.y * j.y);
            float v3 = j.x * j.x + j.y * j.y;
            // A straight segment at even speed (no t^2 term) is as long as its chord.
            if (v1 == 0)
                return Mathf.Sqrt(v3) * t;
            float u1 = Mathf.Sqrt(v1);
            float u2 = 2 * v1 * t + v2;
            float u3 = 2 * u1 * Mathf.Sqrt(v1 * t * t + v2 * t + v3);
            float u4 = 8 * v1 * u1;
            return (u3 * u2 - (v2 * v2 - 4 * v1 * v3) * Mathf.Log(u3 + u2)) / u4;
        }

        
        
        /// <summary>
        /// Bezier 组成部分
        /// </summary>
        /// <param name="n"></param>
        /// <param name="k"></param>
        /// <returns></returns>
        private static float BinomialCoefficient(float n, float k)
        {
            // C(n,k) as a falling product over k!: C(3,2) = 3*2/(2*1) = 3. Float math loses
            // precision for large counts.
            float numerator = 1;
            float denominator = 1;
            // With k = 0 the loop is skipped and the result is 1.
            while (k > 0)
            {
                numerator *= n;
                denominator *= k;
                n--;
                k--;
            }

            return numerator / denominator;
        }
        private static float PowFloat(float x, float y)
        {
            return (float) Math.Pow(x, y);
        }
    }
}

using UnityEngine;
using System.Collections.Generic;
 
public class LineSmoother : MonoBehaviour
{
    /// <summary>
    /// Returns an array of smoothed Vector3 points.
    /// </summary>
    /// <param name="inputPoints">Unity Vector3 array of points you wish to smooth.</param>
    /// <param name="segmentSize">Length of the segments placed between input points. The smaller the segments, the smoother the resulting line will be. (must be more than 0)</param>
    public static Vector3[] SmoothLine(Vector3[] inputPoints, float segmentSize)
    {
        // One curve per axis, keyed by point index. Time i therefore lands exactly on
        // inputPoints[i], and fractional times fall between neighbouring points.
        AnimationCurve curveX = new AnimationCurve();
        AnimationCurve curveY = new AnimationCurve();
        AnimationCurve curveZ = new AnimationCurve();
 
        //create Keyframes from input
        Keyframe[] keysX = new Keyframe[inputPoints.Length];
        Keyframe[] keysY = new Keyframe[inputPoints.Length];
        Keyframe[] keysZ = new Keyframe[inputPoints.Length];
 
        for (int i = 0; i < inputPoints.Length; i++)
        {  
            keysX[i] = new Keyframe(i, inputPoints[i].x);
            keysY[i] = new Keyframe(i, inputPoints[i].y);
            keysZ[i] = new Keyframe(i, inputPoints[i].z);
        }
 
        //feed keyframes into curves
        curveX.keys = keysX;
        curveY.keys = keysY;
        curveZ.keys = keysZ;
 
        for (int i = 0; i < inputPoints.Length; i++)
        {
            // Weight 0 smooths each key's tangents so the curve passes through the points without
            // corners.
            curveX.SmoothTangents(i, 0);
            curveY.SmoothTangents(i, 0);
            curveZ.SmoothTangents(i, 0);
        }
 
        //create list to hold result
        List<Vector3> smoothPoints = new List<Vector3>();
 
        //add each input point and evaluate the curves between it and the next one
        for (int i = 0; i < inputPoints.Length; i++)
        { 
            // Every input point is kept, so the output is never shorter than the input; empty
            // input gives an empty array.
            smoothPoints.Add(inputPoints[i]);
 
            //make sure we are not exceeding the size of the array
            if (i + 1 < inputPoints.Length)
            {
                float distance = Vector3.Distance(inputPoints[i], inputPoints[i + 1]);
                // The segment count is truncated. Distance 1.0 with segmentSize 0.25 gives 4
                // segments, adding times i+0.25, i+0.5 and i+0.75. A span shorter than twice
                // segmentSize adds no points.
                int ammountOfSegments = (int)(distance / segmentSize);
                for (int j = 1; j < ammountOfSegments; j++)
                {
                    float time = (float)j / ammountOfSegments + i;
                    Vector3 inBetweenPoint = new Vector3(curveX.Evaluate(time), curveY.Evaluate(time), curveZ.Evaluate(time));
 
                    //add this point to the smooth list
                    smoothPoints.Add(inBetweenPoint);
                }
            }
        }
        return smoothPoints.ToArray();  //convert to array and return
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the main camera. While the pointer is held and no power-up runs it gathers world points; on
/// release, with two or more points, it makes a "Line": a smoothed LineRenderer, an edge collider
/// along it and LineColor.
/// </summary>
public class LineDrawer : MonoBehaviour
{
    private List<Vector3> points = new List<Vector3>();

    void Update()
    {
        if (Input.GetMouseButton(0) && !FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled && !wechselPowerUp.wechselPowerUpEnabled && !TeleportationPowerUp.teleportationPowerUpEnabled && !ForcePowerUp.ForcePowerUpEnabled)
        {
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (points.Count == 0 || points[points.Count - 1] != point)
            {
                points.Add(point);
            }
        }
        else if (points.Count > 0)
        {
            if (points.Count >= 2)
            {
                Vector3[] smooth = LineSmoother.SmoothLine(points.ToArray(), 0.1f);
                GameObject line = new GameObject("Line");
                line.tag = "Line";
                LineRenderer lineRenderer = line.AddComponent<LineRenderer>();
                lineRenderer.positionCount = smooth.Length;
                lineRenderer.SetPositions(smooth);
                Vector2[] edge = new Vector2[smooth.Length];
                for (int i = 0; i < smooth.Length; i++)
                {
                    edge[i] = smooth[i];
                }
                line.AddComponent<EdgeCollider2D>().points = edge;
                line.AddComponent<LineColor>();
                PlayerPrefs.SetInt("InsgesamtLinienGezeichnet", PlayerPrefs.GetInt("InsgesamtLinienGezeichnet") + 1);
            }
            points.Clear();
        }
    }
}

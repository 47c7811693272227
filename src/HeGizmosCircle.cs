/*
 * Draws a circle gizmo of radius m_Radius in the local XY plane of m_Transform, built from
 * straight segments m_Theta radians apart, and draws nothing while m_Transform is unset.
 */
using UnityEngine;
[ExecuteInEditMode]
public class HeGizmosCircle : MonoBehaviour
{
    public float m_Radius = 1;
    public float m_Theta = 0.1f;
    public Transform m_Transform;
    public Color m_Color = Color.green;

    // Use this for initialization  
    void Start()
    {

    }

    // Update is called once per frame  
    void Update()
    {

    }

    private void OnDrawGizmos()
    {
        if (null == m_Transform)
        {
            return;
        }
        // Floors the step so the loop stays bounded; a step of 0.0001 gives about 62,832 segments.
        if (m_Theta < 0.0001f)
        {
            m_Theta = 0.0001f;
        }
        // The matrix and color are saved so they can be restored afterwards for later gizmos.
        Matrix4x4 defaultMatrix = Gizmos.matrix;
        Gizmos.matrix = m_Transform.localToWorldMatrix;
        Color defaultColor = Gizmos.color;
        Gizmos.color = this.m_Color;
        //画圈圈  
        Vector3 beginPoint = Vector3.zero;
        Vector3 firstPoint = Vector3.zero;
        for (float theta = 0; theta < 2 * Mathf.PI; theta += m_Theta)
        {
            float x = m_Radius * Mathf.Cos(theta);
            float y = m_Radius * Mathf.Sin(theta);
            Vector3 endPoint = new Vector3(x, y, 0);
            // Only the first pass has theta 0, because the step is positive. With the default 0.1
            // step the points stop at 6.2 rad, so the line after the loop closes the gap back to
            // this first point.
            if (theta == 0)
            {
                firstPoint = endPoint;
            }
            else
            {
                Gizmos.DrawLine(beginPoint, endPoint);
            }
            beginPoint = endPoint;
        }

        //绘制最后一条线段  
        Gizmos.DrawLine(firstPoint, beginPoint);
        Gizmos.color = defaultColor;
        Gizmos.matrix = defaultMatrix;
    }
}

/*
 * Draws a fan-shaped sprite into a new size × size texture. The apex is the bottom-centre point
 * (size/2, 0), and the fan opens upward over directions within range/2 degrees of straight up. A
 * 20-pixel hole is left at the apex. Brightness falls with the cube of distance over size, and
 * pixels within 1 degree of either edge are brightened to outline the fan.
 */
using UnityEngine;

public class SectorSpriteGenerator
{
    public static Sprite Generate(float size, float range,Color sectorColor)
    {
        float semiDiameter = size / 2;
        Texture2D teture2d = new Texture2D((int)size, (int)size);
        Vector2 center = new Vector2(semiDiameter, 0);
        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                Vector2 offset = new Vector2(i, j) - center;
                Color color;
                float value = 0;
                float angle = Vector2.Angle(offset, Vector2.right);
                float distance = Vector2.Distance(offset, Vector2.zero);
                if (angle > 90 - range / 2 && angle < 90 + range / 2 && distance > 20)
                {
                    float distanceRate = distance/ size;
                    // For size 256, a pixel 128 away has a rate of 0.5 and a value of 0.8 − 0.125
                    // = 0.675, giving sectorColor × 0.54 with alpha scaled too.
                    value = Mathf.Min(0.8f - distanceRate*distanceRate*distanceRate, 1);
                    if (Mathf.Abs(angle - (90 - range / 2)) < 1 || Mathf.Abs(angle - (90 + range / 2)) < 1)
                    {
                        value += 0.5f;
                    }
                    color = sectorColor * value*0.8f;
                }
                else
                {
                    color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
                }
                teture2d.SetPixel(i, j, color);
            }
        }
        teture2d.Apply();

        // A pivot y of −0.2 puts the sprite's origin below its bottom edge.
        return Sprite.Create(teture2d, new Rect(0f, 0f, size, size), new Vector2(0.5f, -0.2f));
    }
}

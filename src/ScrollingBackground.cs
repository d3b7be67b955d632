/*
 * Picks one of three materials at random on Start, then scrolls its texture vertically by speed
 * units per second of game time.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour
{
    public Material mat1;
    public Material mat2;
    public Material mat3;
    public float speed = 0.5f;
    void Start()
    {
        // With int arguments the upper bound is excluded, so bg is 0, 1 or 2.
        int bg = Random.Range(0, 3);
        if (bg==0)
        {
            GetComponent<MeshRenderer>().material = mat1;
        }
        else if (bg == 1)
        {
            GetComponent<MeshRenderer>().material = mat2;
        }
        else if (bg == 2)
        {
            GetComponent<MeshRenderer>().material = mat3;
        }
    }
    void Update()

    {
        // The offset comes from total game time, not per-frame steps, so it stops while timeScale
        // is 0 and continues from there after resuming.
        float offset = Time.time * speed;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0f, offset);
    }
}

/*
 * Holds one instantiated chunk object and places it on a square grid: cell (X, Y) maps to world
 * (X·size, 0, Y·size), so size 12 puts cell (2, 3) at (24, 0, 36).
 */
using UnityEngine;

public class Chunk
{
    public int X;
    public int Y;

    public GameObject chunkObject;

    public int chunkSize = 12;

    public Chunk(GameObject chunkPrefab, int size)
    {
        chunkObject = GameObject.Instantiate(chunkPrefab);
        chunkSize = size;
    }

    public void SetPosition(int posX, int posY)
    {
        Y = posY;
        X = posX;
        chunkObject.transform.position = new Vector3(X * chunkSize, 0, Y * chunkSize);
    }

    public void Destroy()
    {
        GameObject.Destroy(chunkObject);
        chunkObject = null;
    }
}

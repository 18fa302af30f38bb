/*
 * Keeps a random subset of task point objects active, moving each drawn object from the points
 * pool to usingPoins. Start activates totalPoints of them. removePoint returns a finished point to
 * the pool and deactivates it. After every changePointsNumber removals, the next removal first
 * draws that many new points.
 */
using UnityEngine;
using System.Collections.Generic;

public class FreeModeRandomPoint : MonoBehaviour {
    public List<GameObject> points;
    public List<GameObject> usingPoins;
    public int num;
    public Transform startPoint;
    [Header("一次出现的任务点")]
    public int totalPoints = 10;
    [Header("每过n个任务点后生成n个任务点")]
    public int changePointsNumber = 3;
	// Use this for initialization
	void Start ()
    {
        startRandomPoint();
	}

    public void startRandomPoint()
    {
        for (int i = 0; i < totalPoints; i++)
        {
            // Random.Range with ints excludes its upper bound, so k is a valid index; removing the
            // drawn entry prevents duplicates, and the pool must hold at least totalPoints
            // objects.
            int k = UnityEngine.Random.Range(0, points.Count);
            usingPoins.Add(points[k]);
            points.RemoveAt(k);
            usingPoins[usingPoins.Count - 1].SetActive(true);
        }
    }
    public void reverseRandomPoint()
    {
        for (int i = 0; i < changePointsNumber; i++)
        {
            int k = UnityEngine.Random.Range(0, points.Count);
            usingPoins.Add(points[k]);
            points.RemoveAt(k);
            usingPoins[usingPoins.Count - 1].SetActive(true);
        }
    }
    public void removePoint(GameObject obj)
    {
        Debug.Log("remove");
        // With changePointsNumber 3, removals 1 to 3 raise num to 3, removal 4 draws three points
        // and resets num (then adds 1), and the next refill comes on removal 7.
        if (num >= changePointsNumber)
        {
            reverseRandomPoint();
            num = 0;
        }
        // The finished point rejoins the pool only after the refill, so it cannot be drawn again
        // immediately.
        points.Add(obj);
        usingPoins.Remove(obj);
        obj.SetActive(false);
        num += 1;
    }
}

/*
 * Every frame this measures the 2D distance between the two transforms, ignoring z, and loads
 * Winning_Scene once the distance falls below 1.5 units.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerDistance : MonoBehaviour
{
    public Transform p1_transform;
    public Transform p2_transform;

    public float float_distance_p1_p2;

    void Start()
    {
        float_distance_p1_p2 = Vector2.Distance(p1_transform.position, p2_transform.position);
    }

    void Update()
    {
        float_distance_p1_p2 = Vector2.Distance(p1_transform.position, p2_transform.position);
        FinalyTogether();
    }
    public void FinalyTogether()
    {
        if (float_distance_p1_p2 < 1.5)
        {
            SceneManager.LoadScene("Winning_Scene");
            Debug.Log("Hurray! Finaly Together ! ...Level completet.");
        }
    }
}

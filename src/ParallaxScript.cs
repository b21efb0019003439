/*
 * Scrolls this object's material texture sideways while the tracked target moves right, which
 * gives a parallax background. Each frame sets the shared static Horizontal to 1 when the target
 * has moved right within the min_X to max_X range, and to 0 when it stops, moves back or passes
 * max_X. Horizontal is then multiplied by speed and added to the running offset.
 */
using UnityEngine;

public class ParallaxScript : MonoBehaviour {
    [SerializeField]
    private Transform target;
    [SerializeField]
    private float max_X;
    [SerializeField]
    private float min_X;
    [SerializeField]
    private float speed;
    private float offset;
    public static int Horizontal;
    private float actual_position;
    private float previous_position;
    private bool isRun;

    private void Start () {
        actual_position = target.position.x;
        previous_position = actual_position;
        isRun = false;
        Horizontal = 0;
    }
    private void Update () {
        actual_position = target.position.x;

        // previous_position only ever increases, so after the target walks left it must pass its
        // furthest x again before scrolling resumes.
        if (actual_position > previous_position) {
            previous_position = actual_position;
            isRun = true;

            if (target.position.x >= min_X && target.position.x <= max_X && isRun) {
                Horizontal = 1;
            } else if (target.position.x >= max_X) {
                Horizontal = 0;
            }
        } else {
            Horizontal = 0;
            isRun = false;
        }

        // With speed 0.01, each advancing frame adds 0.01, so scroll rate depends on frame rate.
        offset += Horizontal * speed;
        GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2 (offset, 0f));
    }
}

/*
 * Places four column transforms across the HUD camera's view once at start, keeping each one's y
 * and z. The outer two sit 0.7 units in from the screen edges, and the inner two split the gap
 * into thirds.
 */
using UnityEngine;

public class SrediKolone : MonoBehaviour {
    public Transform[] kolone;
    public Camera HUDCamera;
    

    // Use this for initialization
    void Start () {
        float levaGranica = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        float desnaGranica = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        float x1 = levaGranica + 0.7f;
        float x5 = desnaGranica - 0.7f;

        // With edges at -5 and 5, x1 is -4.3 and x5 is 4.3, so the inner columns land near -1.43
        // and 1.43.
        float x2 = x1 + (x5-x1)/3f;
        float x3 = x5 - (x5 - x1) / 3f;

        kolone[0].position = new Vector3(x1,kolone[0].position.y,kolone[0].position.z);
        kolone[1].position = new Vector3(x2, kolone[1].position.y, kolone[1].position.z);
        kolone[2].position = new Vector3(x3, kolone[2].position.y, kolone[2].position.z);
        kolone[3].position = new Vector3(x5, kolone[3].position.y, kolone[3].position.z);
        

    }
}

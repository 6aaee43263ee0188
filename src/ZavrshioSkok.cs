/*
 * A call to Hop goes on as a 'KrajJedne' message to the object named Kontrola.
 */
using UnityEngine;

public class ZavrshioSkok : MonoBehaviour {

    public void Hop()
    {
        GameObject.Find("Kontrola").SendMessage("KrajJedne");
    }
}

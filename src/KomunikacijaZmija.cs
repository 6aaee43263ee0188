/*
 * Holds static flags and last-round values shared across scenes, and bridges to Android Java by
 * calling a named method on Unity's current activity. Other scripts read trenutanSkor and
 * brojKoina from here, as KontrolaProtokaKrozEkraneZmija does when it shows the end screen.
 */
using UnityEngine;

public class KomunikacijaZmija : MonoBehaviour
{
    public static bool moguNotifikacije = true;
    public static bool Chartboost = false, imaVideoReklame = false;
    public GameObject onemoguciKlikChartboost;
    public static bool zoveVideoReklameIzShop = false;
    bool IzUnity;
    public static bool prviPut = true;
    public static int trenutanSkor;
    public static int trenutnaDuzina;
    public static int brojKoina;
    void PozoviEclipse(string imeFunkcije, string parametar)
    {

        Debug.Log("zove eclipse iz Zmijice: " + imeFunkcije);
        // Each using block disposes its JNI reference once the call returns, and the Java method
        // named by imeFunkcije receives parametar as its single string argument.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(imeFunkcije,parametar);
            }

        }
    }

    void Awake()
    {
    }

   private void PodesiNaPocetku()
    {
       
    }

    public void OnemoguciResume()
    {
        
    }

    public void Reklame(string lok)
    {

    }

    public void ProveriVideoReklame()
    {
        PozoviEclipse("ProveraVideoReklama", "aaaa");
    }
   
    public void ProverioReklame(string pom)
    {
    }

    public void Vibriraj()
    {
    }

    public void VibrirajGameOver()
    {
    }
}

/*
 * Handles the end of a purchase or reward. It refreshes the coin display through the first coin
 * controller it finds, then shows either the full-game dialog or the coin reward dialog. The
 * reward dialog's text and position are set before it is shown.
 */
using UnityEngine;

public class ManikirProtok : MonoBehaviour {

public GameObject dialogPosleFullGame;
public GameObject dialogPosleCoins;
public TextMesh rewardText;

public void OsveziPosleKupovine(string arg)
{
	// Only the first matching object gets the refresh message; the Screens fallback is used only
	// in scene 12.
	if(GameObject.Find("CoinsController")!=null)
	{GameObject.Find("CoinsController").SendMessage("OsveziBrojKoina");}
	else if(GameObject.Find("CoinsControler")!=null)
	{GameObject.Find("CoinsControler").SendMessage("OsveziBrojKoina");}
	else if(GameObject.Find("CoinsKontroler")!=null)
	{GameObject.Find("CoinsKontroler").SendMessage("OsveziBrojKoina");}
	else if(GameObject.Find("Screens")!=null && Application.loadedLevel ==12)
	{GameObject.Find("Screens").SendMessage("OsveziBrojCoina");}
	
	// Any argument other than "fullgame" is treated as a reward source.
	if(arg=="fullgame")
	{
		UpaliPosleKupovineDijalog();
	}
	else
	{
		UpaliRewardDijalog(arg);
	}
}

void UpaliPosleKupovineDijalog()
{
	dialogPosleFullGame.SetActive(true);	
}

public void UpaliRewardDijalog(string odakle)
{
	PodesiRewardDijalog(odakle);
	dialogPosleCoins.SetActive(true);	
}

void PodesiRewardDijalog(string odakle)
{
// Default position; the larger pack amounts shift it further left, for example -0.798 for the
// 15000 chest.
rewardText.transform.localPosition = new Vector3(-0.483f,0.319f,0);
	
	// Only Video and Invite add coins here, to both the saved value and the static counter; for
	// example, a saved 250 becomes 350 after Invite.
	if(odakle =="Video")
	{
		rewardText.text = "+"+Komunikacija.dobitakVideo;
		int nesto = PlayerPrefs.GetInt("brojKoina");
		PlayerPrefs.SetInt("brojKoina",nesto+Komunikacija.dobitakVideo);
		CoinsKontroler.brojKoina+=Komunikacija.dobitakVideo;
	}
	else if(odakle =="Invite")
	{
		int kolikoInvite = 100;
		rewardText.text = "+"+kolikoInvite.ToString();
		int nesto = PlayerPrefs.GetInt("brojKoina");
		PlayerPrefs.SetInt("brojKoina",nesto+100);
		CoinsKontroler.brojKoina+=100;
	}
	else if(odakle =="PileOfCoins") //1000
	{
		// The pack branches only set the text. An unknown source changes just the position and
		// leaves the previous text.
		int nesto = 1000;
		rewardText.transform.localPosition = new Vector3(-0.588f,0.319f,0);
		rewardText.text = "+"+nesto.ToString();
	}
	else if(odakle =="BagOfCoins") //5000
	{
		int nesto = 5000;
		rewardText.transform.localPosition = new Vector3(-0.588f,0.319f,0);
		rewardText.text = "+"+nesto.ToString();
	}
	else if(odakle =="ChestOfCoins") //15000
	{
		int nesto = 15000;
		rewardText.transform.localPosition = new Vector3(-0.798f,0.319f,0);
		rewardText.text = "+"+nesto.ToString();
	}
}
}

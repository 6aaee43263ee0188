/*
 * Routes the player between game scenes, in-scene room views, full-screen screens and dialogs, and
 * grants the rewards shown in the reward dialog. A scene change stores a build index in
 * BeetweenScenesManager.sceneToLoad and then activates mainLoader. Several rooms pick between two
 * indices by the saved "VelicinaPande" value. In-scene changes go through the 3D and HUD
 * controllers, and full-screen screens first hide the rooms via UgasiSobe. Static flags carry
 * requests across scene loads, and Start reads them to reopen mini-games or show one startup
 * dialog. Coin rewards update both the saved "brojKoina" value and CoinsKontroler.brojKoina.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using ArabicSupport;
using UnityEngine.UI;

public class KontrolaProtokaKrozEkrane : MonoBehaviour
{
    /// <summary>
    /// References to the controllers this class hands work to. Apart from spavacaScript, no
    /// reference field is null-checked here, so each must be assigned before a method that uses it
    /// runs.
    /// </summary>
    public KontrolaEkrana3D ekrani3d;
    public KontrolaEkranaHUD hudEkrani;
    public KontrolaFullScreenEkrana fullscreenEkrani;
    public KontrolaDijaloga dijalozi;
    public KontrolaAnimacija animacije;
    public KontrolaZvuka kojiZvuk;
    public KontrolaBubbles kontrolaBubbles;
    public GameObject ZajednickoZaSobe;
	public GameObject miniGamesDugme;
    public GameObject mainLoader;
    /// <summary>
    /// Never set to true in this class. When true, Start clears it and opens the mini-games screen
    /// instead of the main room.
    /// </summary>
    public static bool izMiniIgrica = false;
    /// <summary>
    /// Start resets this, RasteSad and toTiredIzMiniGames to false. Being static, these values
    /// would otherwise survive a scene load.
    /// </summary>
    public static bool aktivanBubble = false;
    /// <summary>
    /// Room view index that UpaliPrethodnuSobu switches back to; the value 0 also re-enables
    /// ZajednickoZaSobe. prethodnaSoba is only reset to 0 by Start.
    /// </summary>
    public static int kojaSoba = 0;
    public static int prethodnaSoba = 0;
	/// <summary>
	/// Set to true only by UpaliLevelUpRaste and cleared on the next Start.
	/// </summary>
	public static bool RasteSad = false;
	public static bool toTiredIzMiniGames = false;

    /// <summary>
    /// Not assigned in this class. It decides whether Start runs the living-room dialog checks,
    /// whether the potion reward refreshes the bedroom script, and whether the OtvoriDress methods
    /// open the decor view in place or load another scene first.
    /// </summary>
    public TipSobe aktivnaSoba;

    /// <summary>
    /// True until the first UpaliSobuDnevnu call, which skips the "Reklame" message. Being static,
    /// it stays false for every later call in the same run.
    /// </summary>
    public static bool usaoPrviPutUDnevnu = true;
    /// <summary>
    /// A request flag that carries across a scene load; the next Start clears it and opens the
    /// decor view.
    /// </summary>
    public static bool otvoriDressUpNaPocetku = false;
    public static bool paliBojankeIzDekora = false;

    public GameObject mainRoom;
    public GameObject[] odeceReward;
    public TextMesh rewardText;
    public GameObject[] rewardObjekti;
    public SpavacaSoba spavacaScript;
    public LevelKontroler lvlKontroler;

    /// <summary>
    /// Source string from the most recent UpaliRewardDijalog call; it holds "Video" until the first
    /// call.
    /// </summary>
    public static string odakleReward = "Video";

    void Awake()
    {
        // Runs only on the first launch, when the marker key is absent. It stores the current
        // local time as a DateTime.ToBinary string under "StaroVremeIzlaz", which Start later
        // parses with FromBinary.
        if (!PlayerPrefs.HasKey("PrvuiPutPodesiVreme"))
        {
            PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
            PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        }
    }


    void Start()
    {
        Komunikacija.mozeDisable = true;
        // These flags are static, so their values outlive scene loads. They are cleared here so
        // that a leftover true cannot affect the scene that just loaded.
        RasteSad = false;
        aktivanBubble = false;
        toTiredIzMiniGames = false;
        // Time.timeScale is global and keeps its value across scene loads, so it is set back to
        // normal speed here.
        Time.timeScale = 1;
        Screen.orientation = ScreenOrientation.Portrait;
        Komunikacija.moguNotifikacije = true;

        prethodnaSoba = 0;
        // The level comes from the saved "TrenutniLevel" value, which defaults to 1 when nothing
        // has been saved.
        LevelKontroler.level = PlayerPrefs.GetInt("TrenutniLevel", 1);

        //*************daily********************
        System.DateTime trenutnoVreme = System.DateTime.Now;
        // When the key is missing, the default is the current time, so the difference works out to
        // about zero days.
        long staroVremeLong = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString()));
        System.DateTime staroVreme = System.DateTime.FromBinary(staroVremeLong);
        System.TimeSpan looseTime = trenutnoVreme.Subtract(staroVreme);
        // The cast drops the fraction: an absence of 1 day 23 hours gives TotalDays of about 1.96,
        // which becomes 1.
        int daniOdZatvaranja = (int)looseTime.TotalDays;         

        Debug.Log("_______________________Sesija je _______________________"+PlayerPrefs.GetInt("Sesija"));

        Debug.Log("_______________________Da li treba volume ekran_______________________ " + Komunikacija.upaliVolumeEkran);
        Debug.Log("_______________________Razlika u danima je_______________________ " + daniOdZatvaranja);
        Debug.Log("_______________________Vracam se iz mini igrica_______________________ " + izMiniIgrica);

        // The flag is cleared before the mini-games screen opens, so the next Start takes the
        // normal room path.
        if (izMiniIgrica)
        {
            Resources.UnloadUnusedAssets();
            izMiniIgrica = false;
            UpaliMiniGames();
        }
        else {
            // Normal path: close every full-screen screen, show the shared room objects and switch
            // both controllers to room view 0.
            fullscreenEkrani.UgasiSveEkrane();

            ZajednickoZaSobe.SetActive(true);

            hudEkrani.PromeniSobu(0);
            ekrani3d.PromeniSobu(0);
            mainRoom.SetActive(true);

            // In the living room, at most one startup dialog is shown per Start. The first true
            // check wins, in this order: daily reward, volume, update, decor request, rate. The
            // winner's flag is cleared so it does not show again. A pending decor request
            // therefore stays set and is handled on a later Start.
            if (aktivnaSoba == TipSobe.Dnevna)
            {
                int sesija = PlayerPrefs.GetInt("Sesija", 0);
                if (Komunikacija.prikaziDaily)
                {
                    Komunikacija.prikaziDaily = false;
                    UpaliDailyReward();
                } 
                else if (Komunikacija.upaliVolumeEkran)
                {
                    UpaliVolumeDijalog();
                    Komunikacija.upaliVolumeEkran = false;
                }
                else if (Komunikacija.updateDostupan) {
                    UpaliUpdateDijalog();
                    Komunikacija.updateDostupan = false;
                }
                else if (otvoriDressUpNaPocetku)
                {
                    otvoriDressUpNaPocetku = false;
                    UpaliDecorSobuDnevnu();
                }
                else if (sesija == 4)
                {
                    sesija = 5;
                    PlayerPrefs.SetInt("Sesija", 5);
                    UpaliRate1Dijalog();
                }
            }
            else
            {
                // Outside the living room, only the decor request is checked.
                if (otvoriDressUpNaPocetku)
                {
                    otvoriDressUpNaPocetku = false;
                    UpaliDecorSobuDnevnu();
                }
            }
        }

    }

    //*************************************************************************************************

    public void PranjeZubaSoba()
    {
        // Stops the listening and waiting animations before the scene change begins.
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        UpaliLoaderZaPranjeZuba();
    }

    void UpaliLoaderZaPranjeZuba()
    {
        // The target index is stored before the loader object is activated. Every scene change in
        // this class follows this order: set sceneToLoad, then call mainLoader.SetActive(true).
        BeetweenScenesManager.sceneToLoad = 19;
        mainLoader.SetActive(true);
    }

    public void SminkanjeSoba()
    {
        // Saves the current scene index (Application.loadedLevel) into a static field of
        // TexturePainter before leaving this scene.
        TexturePainter.usaoUSminkanjeIzKojeScene = Application.loadedLevel;
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        UpaliLoaderZaSminkanje();
    }

    void UpaliLoaderZaSminkanje()
    {
        BeetweenScenesManager.sceneToLoad = 30;
        mainLoader.SetActive(true);
    }

    public void ManikirSoba()
    {
		// Same pattern as the makeup room: the current scene index goes into a static field of
		// MainMenuManikir.
		MainMenuManikir.otverenManikirIzScene = Application.loadedLevel;
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        UpaliLoaderZaManikir();
    }

    void UpaliLoaderZaManikir()
    {
        BeetweenScenesManager.sceneToLoad = 21;
        mainLoader.SetActive(true);
    }

    public void KupanjeSoba()
    {

        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        UpaliLoaderZaKupanje();
    }

    void UpaliLoaderZaKupanje()
    {
		int trenutnoStanjeVelicineBande = PlayerPrefs.GetInt("VelicinaPande",6);

		if(trenutnoStanjeVelicineBande<4){

			BeetweenScenesManager.sceneToLoad = 18;
			mainLoader.SetActive(true);
			
		}else{
			
			BeetweenScenesManager.sceneToLoad = 18;
			mainLoader.SetActive(true);
		}
    }

	//dodao metod za paljenja bojanki iz dnevne sobe
	public void UpaliBojanke(){
		
		BeetweenScenesManager.sceneToLoad = 12;
		mainLoader.SetActive(true);
		
	}

    public void UpaliSobuDnevnu()
    {
        // The first call only clears the flag. Later calls send "Reklame" with a room tag to the
        // object named "Komunikacija", and only when that object exists.
        if (usaoPrviPutUDnevnu)
        {
            usaoPrviPutUDnevnu = false;
        }
        else
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("Reklame", "MenjanjeSobaDnevna");
            }
        }
		// "VelicinaPande" defaults to 6 when unsaved, and a value below 4 selects the alternate
		// scene. For example, a saved 3 loads 24, while an unsaved value loads 2. The kitchen,
		// bathroom, bedroom and dress-up methods use the same rule.
		int trenutnoStanjeVelicineBande = PlayerPrefs.GetInt("VelicinaPande",6);

		if(trenutnoStanjeVelicineBande<4){

			BeetweenScenesManager.sceneToLoad = 24;
			mainLoader.SetActive(true);
		
			
		}else{
			BeetweenScenesManager.sceneToLoad = 2;
			mainLoader.SetActive(true);
		}

    }

    public void UpaliSobuKuhinju()

    {

        // Unlike the living room, this method sends the "Reklame" message on every call.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "MenjanjeSobaKuhinja");
        }
		int trenutnoStanjeVelicineBande = PlayerPrefs.GetInt("VelicinaPande",6);

		if(trenutnoStanjeVelicineBande<4){

			BeetweenScenesManager.sceneToLoad = 25;
			mainLoader.SetActive(true);
		}else{

			BeetweenScenesManager.sceneToLoad = 15;
			mainLoader.SetActive(true);
		}

    }

    public void UpaliSobuKupatilo()

    {

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "MenjanjeSobaKupatilo");
        }

		int trenutnoStanjeVelicineBande = PlayerPrefs.GetInt("VelicinaPande",6);

		if(trenutnoStanjeVelicineBande<4){

			BeetweenScenesManager.sceneToLoad = 26;
			mainLoader.SetActive(true);
		}else{


			BeetweenScenesManager.sceneToLoad = 16;
			mainLoader.SetActive(true);
		}

    }

    public void UpaliSobuSpavacu()

    {

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "MenjanjeSobaSpavaca");
        }

		int trenutnoStanjeVelicineBande = PlayerPrefs.GetInt("VelicinaPande",6);

		if(trenutnoStanjeVelicineBande<4){

			BeetweenScenesManager.sceneToLoad = 27;
			mainLoader.SetActive(true);
			
		}else{

			BeetweenScenesManager.sceneToLoad = 17;
			mainLoader.SetActive(true);
		}
    }

    public void UpaliDecorSobuDnevnu()
    {
        // Switches views inside the current scene, with no scene load. It closes full-screen
        // screens, hides the shared room object and sets both controllers to view 1. Start and all
        // four OtvoriDress methods use it.
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(0);
        fullscreenEkrani.UgasiSveEkrane();
        ZajednickoZaSobe.SetActive(false);

        hudEkrani.PromeniSobu(1);
        ekrani3d.PromeniSobu(1);

    }

    public void UpaliDecorSobuKuhinju()


    {


    }

    public void UpaliDecorSobuKupatilo()


    {


    }
    public void UpaliDecorSobuSpavacu()

    {


    }

    public void UpaliDressUpSobu()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "MenjanjeSobaDressUp");
        }

        CharacterDressUpInterface.dressOtvorenIz = Application.loadedLevel;

		int trenutnoStanjeVelicineBande = PlayerPrefs.GetInt("VelicinaPande",6);

		if(trenutnoStanjeVelicineBande<4){

			BeetweenScenesManager.sceneToLoad = 23;
			mainLoader.SetActive(true);
		}else{
			BeetweenScenesManager.sceneToLoad = 3;
			mainLoader.SetActive(true);
		}
    }

	//novi metod za klavir muziku i klavir sobu
	public void UpaliKlavirSobu()
	{
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(0);
        BeetweenScenesManager.sceneToLoad = 20;
        mainLoader.SetActive(true);
    }

    public void UpaliSlikanjeKameromSobu()
    {
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        fullscreenEkrani.UgasiSveEkrane();
        ZajednickoZaSobe.SetActive(false);
        // Same in-scene swap as the decor view, but to view 2.
        ekrani3d.PromeniSobu(2);
        hudEkrani.PromeniSobu(2);

    }

    /// <summary>
    /// Hides the shared room object and every 3D and HUD screen. Each full-screen screen calls this
    /// first, so only that screen stays visible.
    /// </summary>
    void UgasiSobe()
    {
        ZajednickoZaSobe.SetActive(false);
        ekrani3d.UgasiSve();
        hudEkrani.UgasiSve();
    }

    public void UpaliPrethodnuSobu()
    {
        fullscreenEkrani.UgasiSveEkrane();
        // Only room 0 re-enables the shared object; for any other room it stays as it was.
        if(kojaSoba == 0)
        {
            ZajednickoZaSobe.SetActive(true);
        }
        ekrani3d.PromeniSobu(kojaSoba);
        hudEkrani.PromeniSobu(kojaSoba);

    }

	public void UpaliEggsCollectedEkran(){
		
		// Every full-screen screen follows the same two steps: UgasiSobe, then UkljuciEkran with
		// that screen's index.
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(20);

	}

    public void UpaliSaveGameEkran()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(14);
    }

    public void UpaliLoadGameEkran()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(13);
    }

	public void UpaliSettings(){
		
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(0);
	}

    public void UpaliHowToPlay()
    {
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(0);
        BeetweenScenesManager.sceneToLoad = 28;
        mainLoader.SetActive(true);
    }

    public void UpaliLeagalandSupport()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(5);
    }


	public void UpaliPrivacy(){

		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(10);
	}

    public void UpaliCredits()
    {

        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(11);
    }

    public void UpaliSavePandsEkran()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(16);
    }

    public void UpaliShare()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(7);
    }




    public void UpaliSubscribeEkran()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(19);
    }

    public void UpaliLevelUp()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(2);
    }

	public void UpaliLevelUpRaste(){
		
		// Sets the flag before the screen opens; Start resets it in the next scene.
		RasteSad = true;
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(17);
	}

	public void UpaliLevelUpNovi(){
		
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(12);
	}

    public void UpaliLevelInfo()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(3);
    }

    public void UpaliMiniGames()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(4);
    }

    public void UpaliFrizider()
    {
        // Hides all bubbles before the fridge dialog opens.
        UgasiSveBubblove();
        dijalozi.PrikaziDijalog(25);
    }

    public void UpaliShopZaCoins()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(6);
    }

    public void UpaliBuyFullGame()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(15);
    }

	public void UpaliOdabirJezika(){
		
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(8);
	}

	public void UpaliSpecialOffer(){
		
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(18);
	}

    public void UpaliEmmaBlastDijalog()
    {
        // Dialogs open over the current room without hiding it, unlike the full-screen screens.
        dijalozi.PrikaziDijalog(30);
    }

    //Easter Dijalog
    public void UpaliEasterDijalog()
    {
        dijalozi.PrikaziDijalog(29);
    }

    public void UpaliQuitDialog()
    {
        dijalozi.PrikaziDijalog(27);
    }

    public void NemaNistaUGaleriji()
    {
        dijalozi.PrikaziDijalog(26);
    }

    public void GreskaUSnimanjuNaClaud()
    {
        dijalozi.PrikaziDijalog(14);
    }

    public void ProveriNetIliClaud()
    {
        dijalozi.PrikaziDijalog(15);
    }

    public void UspesnoSnimljenoNaClaud()
    {
        dijalozi.PrikaziDijalog(16);
    }

	public void UpaliTryThese(){
		
        dijalozi.PrikaziDijalog(10);
    }

    public void UpaliRate1Dijalog()
    {
        dijalozi.PrikaziDijalog(0);
    }

    public void UpaliRate2Dijalog()
    {
        dijalozi.PrikaziDijalog(1);
    }

    public void UpaliToTiredDijalog()
    {
        dijalozi.PrikaziDijalog(2);
    }

    public void UpaliNotEnoughCoinsDijalog()
    {
        dijalozi.PrikaziDijalog(3);
    }

    public void UpaliLockedUntilLevelDijalog()
    {
        dijalozi.PrikaziDijalog(4);
    }

    public void UpaliWatchVideoDijalog()
    {
        dijalozi.PrikaziDijalog(5);
    }

    public void UpaliMikrofonEkranIOS()
    {
        dijalozi.PrikaziDijalog(9);
    }

    public void UpaliVolumeDijalog()
    {
        dijalozi.PrikaziDijalog(8);
    }

    public void UpaliRewardDijalog(string odakle)
    {
        // The order matters. The source is stored, then the reward is applied and the label and
        // icons are set, and only then is dialog 6 shown, so it opens already filled in.
        odakleReward = odakle;
        PodesiRewardDijalog(odakle);
        dijalozi.PrikaziDijalog(6);
    }

    public void UpaliSubscribeDijalog()
    {
        dijalozi.PrikaziDijalog(22);
    }

    public void UpaliUpdateDijalog()
    {
        dijalozi.PrikaziDijalog(23);
    }

    public void UpaliDailyReward()
    {
        dijalozi.PrikaziDijalog(24);
    }

    public void UpaliRewardOdecaDijalog(int koja)
    {
        // Shows only entry koja among the first four. A koja outside 0..3 hides all four, and
        // odeceReward needs at least four elements.
        for (int i = 0; i < 4; i++)
        {
            if (i == koja)
            {
                odeceReward[i].SetActive(true);
            }
            else
            {
                odeceReward[i].SetActive(false);
            }
        }
        dijalozi.PrikaziDijalog(28);
    }

    void PodesiRewardDijalog(string odakle)
    {
        // The label position is reset first because the three coin-pack branches move it left;
        // without the reset, that shift would carry over to later rewards. An unrecognised source
        // changes nothing else, so the dialog shows the previous label.
        rewardText.transform.localPosition = new Vector3(-0.483f,0.319f,0);
        if (odakle == "PotionVideo")
        {
            // Icon 1 is used only for the potion reward; every other branch shows icon 0.
            rewardObjekti[0].SetActive(false);
            rewardObjekti[1].SetActive(true);
            rewardText.text = "+1";
            // The potion counts are stored as a four-slot array, and slot 2, the energy potion the bedroom shows, is increased by one.
            // If nothing is saved yet, four zeros are returned.
            int[] arrP = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
            arrP[2] += 1;
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", arrP);
            // The bedroom is refreshed only when this scene's room is the bedroom and the script
            // reference is assigned.
            if(aktivnaSoba == TipSobe.Spavaca && spavacaScript != null)
            {
                spavacaScript.PodesiPosleVidea();
            }
        }
        else if (odakle == "Video")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            rewardText.text = "+" + Komunikacija.dobitakVideo;
            // Each coin branch reads the saved total (0 if unsaved), adds its amount, saves the
            // result and adds the same amount to CoinsKontroler.brojKoina, so the stored and
            // in-memory counts stay equal. For example, "poklon3" with 1000 saved gives 1250.
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + Komunikacija.dobitakVideo);
            CoinsKontroler.brojKoina += Komunikacija.dobitakVideo;
        }
        else if (odakle == "Invite")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 100;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 100);
            CoinsKontroler.brojKoina += 100;
        }
        else if (odakle == "notif")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 500;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 500);
            CoinsKontroler.brojKoina += 500;
        }
        else if (odakle == "Manikir")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 50;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 50);
            CoinsKontroler.brojKoina += 50;
        }
        else if (odakle == "PileOfCoins")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 1000;
            // The Pile, Bag and Chest branches only set the label and its position; this method
            // changes neither the saved total nor CoinsKontroler.brojKoina for them. The Chest
            // label sits further left, at -0.798 instead of -0.588.
            rewardText.transform.localPosition = new Vector3(-0.588f, 0.319f, 0);
            rewardText.text = "+" + vrednost.ToString();
        }
        else if (odakle == "BagOfCoins")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 5000;
            rewardText.transform.localPosition = new Vector3(-0.588f, 0.319f, 0);
            rewardText.text = "+" + vrednost.ToString();
        }
        else if (odakle == "ChestOfCoins")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 15000;
            rewardText.transform.localPosition = new Vector3(-0.798f, 0.319f, 0);
            rewardText.text = "+" + vrednost.ToString();
        }
        else if (odakle == "poklon0")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 400;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 400);
            CoinsKontroler.brojKoina += 400;
        }
        else if (odakle == "poklon2")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 200;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 200);
            CoinsKontroler.brojKoina += 200;
        }
       else if (odakle == "poklon3")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 250;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 250);
            CoinsKontroler.brojKoina += 250;






        }
       else if (odakle == "poklon4")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
             int vrednost = 300;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 300);
            CoinsKontroler.brojKoina += 300;
        }
       else  if (odakle == "poklon6")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 300;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 300);
            CoinsKontroler.brojKoina += 300;
        }
        else  if (odakle == "poklon7")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
          int vrednost = 350;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 350);
            CoinsKontroler.brojKoina += 350;
        }
        else  if (odakle == "poklon8")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 400;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 400);
            CoinsKontroler.brojKoina += 400;
        }
        else  if (odakle == "poklon9")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 450;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 450);
            CoinsKontroler.brojKoina += 450;
        }
        else  if (odakle == "poklon11")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);

            int vrednost = 400;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 400);
            CoinsKontroler.brojKoina += 400;
        }
        else  if (odakle == "poklon12")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);

            int vrednost = 450;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 450);
            CoinsKontroler.brojKoina += 450;
        }
        else  if (odakle == "poklon13")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
          int vrednost = 500;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 500);
            CoinsKontroler.brojKoina += 500;
        }
        else  if (odakle == "poklon14")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 550;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 550);
            CoinsKontroler.brojKoina += 550;
        }
        else  if (odakle == "poklon15")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 600;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 600);
            CoinsKontroler.brojKoina += 600;
        }
        else  if (odakle == "poklon16")
        {
            rewardObjekti[0].SetActive(true);
            rewardObjekti[1].SetActive(false);
            int vrednost = 600;
            rewardText.text = "+" + vrednost.ToString();
            int br = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", br + 600);
            CoinsKontroler.brojKoina += 600;
        }

    }

    public void UpaliRewardDijalogGames(string kolicina)
    {
        dijalozi.PrikaziDijalog(11);
    }

    public void UpaliPermisujuNotifikacijeDijalog()
    {
        // The dialog is shown only while the key is absent; this method never writes the key. The
        // coroutine is started by its string name.
        if (!PlayerPrefs.HasKey("NotifDijalogPrikazan"))
        {
            StartCoroutine("UpaliDijalog");

        }
    }


    IEnumerator UpaliDijalog()
    {
        // WaitForSeconds counts scaled time, so a timeScale of 0 would hold the dialog back
        // indefinitely.
        yield return new WaitForSeconds(1);
        dijalozi.PrikaziDijalog(17);
    }


	//novi dijalog bolestan sam
	public void UpaliBolestanDijalog(){
		
		dijalozi.PrikaziDijalog(18);
	}

	//dodao novi dijalog za poruku nakon kupoovine
	public void UpaliPosleKupovineDijalog(){
		
		dijalozi.PrikaziDijalog(21);
		
	}

    public void ProbajNativePonovo()
    {
        // Delegates the retry to the bubble controller.
        kontrolaBubbles.ProbajNativePonovo();
    }

    public void UgasiSveBubblove()
    {
        kontrolaBubbles.UgasiSveBubbles();
    }

    public void UpaliBubble(int arg)
    {
        kontrolaBubbles.UpaliBubble(arg);
    }

    public void UpaliZvukReward()
    {
        kojiZvuk.PustiZvuk(32);
    }

    public void OsveziPosleKupovine(string arg)
    {
        // After a purchase, the view always returns to room 0, whatever kojaSoba holds.
        fullscreenEkrani.UgasiSveEkrane();
        ZajednickoZaSobe.SetActive(true);
        Debug.Log(" Prethodna SOBA JE  " + kojaSoba);
        ekrani3d.PromeniSobu(0);
        hudEkrani.PromeniSobu(0);

        // The coin refresh goes to the object named "CoinsController", or to "CoinsControler" if
        // the first is not found. If neither exists, the refresh is skipped.
        if (GameObject.Find("CoinsController") != null)
        {
            GameObject.Find("CoinsController").SendMessage("OsveziBrojKoina");
        }
        else if (GameObject.Find("CoinsControler") != null)
        {
            GameObject.Find("CoinsControler").SendMessage("OsveziBrojKoina");
        }
        lvlKontroler.UgasiSpecialOffer();
        // "fullgame" opens the after-purchase dialog. Any other string is passed on as a reward
        // source: for example, "BagOfCoins" shows "+5000".
        if (arg == "fullgame")
        {
            UpaliPosleKupovineDijalog();
        }
        else
            UpaliRewardDijalog(arg);
    }

    public void OtvoriDressDnevna()
    {
        // When this scene is already the living room, the decor view opens in place. Otherwise the
        // flag is set and the living-room scene loads, and its Start clears the flag and opens the
        // decor view.
        if (aktivnaSoba == TipSobe.Dnevna)
        {
            UpaliDecorSobuDnevnu();
        }
        else
        {
            otvoriDressUpNaPocetku = true;
            UpaliSobuDnevnu();
        }
    }

    public void OtvoriDressKuhinja()
    {
        if (aktivnaSoba == TipSobe.Kuhinja)
        {
            // Kitchen, bathroom and bedroom use the same in-scene decor method as the living room,
            // which switches the current scene to view 1.
            UpaliDecorSobuDnevnu();
        }
        else
        {
            otvoriDressUpNaPocetku = true;
            UpaliSobuKuhinju();
        }
    }

    public void OtvoriDressKupatilo()
    {
        if (aktivnaSoba == TipSobe.Kupatilo)
        {
            UpaliDecorSobuDnevnu();
        }
        else
        {
            otvoriDressUpNaPocetku = true;
            UpaliSobuKupatilo();
        }
    }

    public void OtvoriDressSpavaca()
    {
        if (aktivnaSoba == TipSobe.Spavaca)
        {
            UpaliDecorSobuDnevnu();
        }
        else
        {
            otvoriDressUpNaPocetku = true;
            UpaliSobuSpavacu();
        }

    }

    public void OtvoriDressModela()
    {
        // Delegates to UpaliDressUpSobu, which also records the current scene index before
        // loading.
        UpaliDressUpSobu();
    }

    public void OtvoriBojankice()
    {
    }

}

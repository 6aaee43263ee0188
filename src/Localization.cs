/*
 * Localizes TextMesh labels from per-language XML files under Resources. Each child of the root
 * node holds one string, and its first attribute holds a scale factor. ChangeLanguage saves the
 * choice, swaps fonts, writes each listed label's text and scale, and applies Arabic shaping.
 * SetStaticStrings then copies size and level strings into LevelKontroler. The lookup methods read
 * the language from PlayerPrefs and reload the file on every call.
 */
using ArabicSupport;
using Malee;
using System;
using System.Globalization;
using System.Xml;
using UnityEngine;

public class Localization : MonoBehaviour
{
	[Serializable]
	public class TextElementList : ReorderableArray<Texts>
	{
	}

	[Serializable]
	public class Texts
	{
		public string description = string.Empty;

		public Transform textTransform;

		public int xmlIndex;

		[HideInInspector]
		public float textScale = 1f;

		[HideInInspector]
		public Vector3 basicScale = new Vector3(1f, 1f, 1f);

		[HideInInspector]
		public Vector3 basicPos = new Vector3(0f, 0f, 0f);
	}

	private int counter;

	private bool basicPosAndScalesSet;

	private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";

	private static string pathToLocalizationFileItems = "Lokalizacija/ImenaItema/";

	private static string pathToLocalizationFileSubscription = "Lokalizacija/Subscription/";

	private static string pathToLocalizationFileNotifications = "Lokalizacija/Notifikacije/";

	public Font StandardFont;

	public Font thaiFont;

	public Material StandardFontMat;

	public Material ThaiMat;

	[Reorderable]
	public TextElementList texts;

	/// <summary>
	/// Order matters here: ChangeLanguageByIndex picks by position, and index 0 is the fallback in
	/// ChangeLanguageECL.
	/// </summary>
	private string[] languages = new string[26]
	{
		"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski",
		"Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski",
		"Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"
	};

	public void SrediFontNaMesh(TextMesh textPom)
	{
		string language = PlayerPrefs.GetString("language", "Engleski");
		if (language == "Tajlandski")
		{
			textPom.font = thaiFont;
			textPom.GetComponent<Renderer>().material = ThaiMat;
		}
		else
		{
			textPom.font = StandardFont;
			textPom.GetComponent<Renderer>().material = StandardFontMat;
		}
	}

	private void Start()
	{
		RefreshLanguage();
	}

	public void RefreshLanguage()
	{
		Debug.Log("zapamceni jezik je : " + PlayerPrefs.GetString("language", "Engleski"));
		ChangeLanguage(PlayerPrefs.GetString("language", "Engleski"));
	}

	public void ChangeLanguageByIndex(int index)
	{
		PlayerPrefs.SetInt("setovan_indeks_jezik_a", index);
		ChangeLanguage(languages[index]);
	}

	/// <summary>
	/// This acts only once ever, because the key is stored before the search. A name that matches
	/// no entry falls back to index 0.
	/// </summary>
	public void ChangeLanguageECL(string language)
	{
		if (!PlayerPrefs.HasKey("language_eclipse"))
		{
			bool found = false;
			PlayerPrefs.SetInt("language_eclipse", 1);
			for (int i = 0; i < languages.Length; i++)
			{
				if (languages[i] == language)
				{
					ChangeLanguageByIndex(i);
					found = true;
					break;
				}
			}
			if (!found)
			{
				ChangeLanguageByIndex(0);
			}
		}
	}

	public static string getTextSpecial()
	{
		string language = PlayerPrefs.GetString("language", "Engleski");
		TextAsset textAsset = (TextAsset)Resources.Load(pathToLocalizationFile + language);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(textAsset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		return firstChild.ChildNodes[150].InnerText;
	}

	public static string getTextSpecial2()
	{
		string language = PlayerPrefs.GetString("language", "Engleski");
		TextAsset textAsset = (TextAsset)Resources.Load(pathToLocalizationFile + language);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(textAsset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		return firstChild.ChildNodes[149].InnerText;
	}

	public string GetText2(int index)
	{
		string language = PlayerPrefs.GetString("language", "Engleski");
		TextAsset textAsset = (TextAsset)Resources.Load(pathToLocalizationFile + language);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(textAsset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		if (language == "Arapski")
		{
			return ArabicFixer.Fix(firstChild.ChildNodes[index].InnerText);
		}
		return firstChild.ChildNodes[index].InnerText;
	}

	public float VratiVelicinu(int index)
	{
		string language = PlayerPrefs.GetString("language", "Engleski");
		TextAsset textAsset = (TextAsset)Resources.Load(pathToLocalizationFile + language);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(textAsset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		// InvariantCulture makes "0.8" parse as 0.8 whatever the device locale.
		return float.Parse(firstChild.ChildNodes[index].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
	}

	public void ChangeLanguage(string language)
	{
		if (Application.loadedLevel != 1 && base.transform.childCount > 0 && base.transform.GetChild(0).GetComponent<xmlParserSubscribe>() != null)
		{
			base.transform.GetChild(0).GetComponent<xmlParserSubscribe>().PromeniJezikSubscribe();
		}
		Debug.Log("Jezik je : " + language);
		PlayerPrefs.SetString("language", language);
		PlayerPrefs.SetString("jezik", language);
		TextAsset textAsset = (TextAsset)Resources.Load(pathToLocalizationFile + language);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(textAsset.ToString());
		XmlNode firstChild = xmlDocument.FirstChild;
		// These arrays are sized from the file, so every xmlIndex used below must be smaller than
		// the file's node count.
		string[] xmlTexts = new string[xmlDocument.FirstChild.ChildNodes.Count];
		float[] xmlScales = new float[xmlDocument.FirstChild.ChildNodes.Count];
		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i].textTransform != null)
			{
				texts[i].basicPos = texts[i].textTransform.localPosition;
			}
		}
		// Base scales are captured once, so scales don't compound across switches. A base of 1
		// with factor 0.8 gives 0.8, and a later switch to 1.2 gives 1.2, not 0.96. Positions are
		// re-read on every call.
		if (!basicPosAndScalesSet)
		{
			for (int j = 0; j < texts.Length; j++)
			{
				if (texts[j].textTransform != null)
				{
					texts[j].basicScale = texts[j].textTransform.localScale;
				}
			}
			basicPosAndScalesSet = true;
		}
		for (int k = 0; k < xmlTexts.Length; k++)
		{
			xmlTexts[k] = firstChild.ChildNodes[k].InnerText;
			xmlScales[k] = float.Parse(firstChild.ChildNodes[k].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
		}
		// Entries 104 to 111 lose their line breaks, so each shows on one line.
		for (int l = 104; l < 112; l++)
		{
			xmlTexts[l] = xmlTexts[l].Replace("\n", " ");
		}
		for (int m = 0; m < texts.Length; m++)
		{
			if (texts[m].textTransform == null)
			{
				continue;
			}
			if (language == "Tajlandski")
			{
				texts[m].textTransform.GetComponent<TextMesh>().font = thaiFont;
				texts[m].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = ThaiMat;
			}
			else
			{
				texts[m].textTransform.GetComponent<TextMesh>().font = StandardFont;
				texts[m].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = StandardFontMat;
			}
			// This rewrites the stored index itself, so after the first call these entries read
			// 186 and 187.
			if (texts[m].xmlIndex == 90)
			{
				texts[m].xmlIndex = 186;
			}
			if (texts[m].xmlIndex == 91)
			{
				texts[m].xmlIndex = 187;
			}
			texts[m].textTransform.GetComponent<TextMesh>().text = xmlTexts[texts[m].xmlIndex];
			texts[m].textScale = xmlScales[texts[m].xmlIndex];
			if (language != "Engleski")
			{
				if (texts[m].xmlIndex == 186)
				{
					texts[m].textScale = 0.6f;
				}
				if (texts[m].xmlIndex == 187)
				{
					texts[m].textScale = 0.6f;
				}
			}
			texts[m].textTransform.localScale = new Vector3(texts[m].basicScale.x * texts[m].textScale, texts[m].basicScale.y * texts[m].textScale, texts[m].basicScale.z * texts[m].textScale);
			if (language == "Arapski")
			{
				// Shaping runs on the final string, after the text and scale are set.
				texts[m].textTransform.GetComponent<TextMesh>().text = ArabicFixer.Fix(texts[m].textTransform.GetComponent<TextMesh>().text);
			}
		}
		SetStaticStrings();
	}

	/// <summary>
	/// Each GetText2 call reloads the XML. DontRequireReceiver lets a LevelController with no
	/// OsveziTekstove handler pass without error.
	/// </summary>
	private void SetStaticStrings()
	{
		Debug.Log("vrati lokalizaciju velicine");
		LevelKontroler.sizeBaby = GetText2(161);
		LevelKontroler.sizeKind = GetText2(162);
		LevelKontroler.sizeKid = GetText2(163);
		LevelKontroler.sizeTeen = GetText2(164);
		LevelKontroler.sizeStudent = GetText2(165);
		LevelKontroler.sizeAdult = GetText2(166);
		LevelKontroler.levelText = GetText2(67);
		if (GameObject.Find("LevelController") != null)
		{
			GameObject.Find("LevelController").SendMessage("OsveziTekstove", SendMessageOptions.DontRequireReceiver);
		}
	}
}

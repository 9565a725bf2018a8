using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;

public class DEF_UTILITY
{
	public static StringBuilder gTempStr = new StringBuilder();
	public static StringBuilder gTempTimeStr = new StringBuilder();
	public static string gD = "";
	public static string gH = "";
	public static string gM = "";
	public static string gS = "";
	public static StringBuilder m_TempStrOnlyGold = new StringBuilder();
	public static ScottGarland.BigInteger gTempOffsetValue;
	public static ScottGarland.BigInteger m_BigGage;
	public static Color gTempColor = new Color();

	#region [OS]
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern void MyiOSshareBox(string strMail);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern void MyiOSMailTo(string strMail);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern void MyiOSOpenAppInStore(int appID);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern void MyiOSOpenFacebook(string pageID);


	public static void Share( )
	{
		#if UNITY_IOS
		MyiOSshareBox(MyDeviceInfo.URL_IOS);
		#elif UNITY_ANDROID
		MyAndroidPlugin.GetInstance().CallJavaFunc("ShareBox", MyDeviceInfo.URL_ANDROID);
		#endif
	}

	public static void GoMarket( )
	{
		Application.OpenURL("market://details?id=" + MyDeviceInfo.PACKAGE_NAME);
	}

	public static void GoMarket_Cashknight( )
	{
		Application.OpenURL("market://details?id=com.velmebex.freecashknight");
	}

	public static void Email( )
	{
		#if UNITY_IOS
		MyiOSMailTo(MyDeviceInfo.URL_IOS);
		#elif UNITY_ANDROID
		MyAndroidPlugin.GetInstance().CallJavaFunc("SendEmail", MyDeviceInfo.URL_ANDROID);
		#endif
	}

	public static void MoreGame( )
	{
		#if UNITY_ANDROID
		Application.OpenURL(MyDeviceInfo.URL_MOREGAME_ANDROID);
		#else
		Application.OpenURL(MyDeviceInfo.URL_MOREGAME_IOS);
		#endif
	}

	//페이스북 열기
	public void GoMelnerenFacebookPage(int nSort)
	{
		MyAndroidPlugin.GetInstance().CallJavaFunc("GoFacebook", "YOUR_FACEBOOK_PAGE_ID");
	}
	#endregion [OS]

	public static string FORMAL_LEVEL(int nLevel)
	{
		gTempStr.Remove(0, gTempStr.Length);
		gTempStr.Append("LV.");
		gTempStr.Append(nLevel);
		return gTempStr.ToString();
	}
	public static string TimeString( ScottGarland.BigInteger nTime ) {
		ScottGarland.BigInteger temp = nTime;

		if (temp > 0)
		{
			gS = (temp % 60).ToString();
			gM = ((temp / 60) % 60).ToString();
			gH = ((temp / 3600) % 24).ToString();
			ScottGarland.BigInteger day = ((temp / 3600) / 24);

			if (day > 0)
			{
				gTempTimeStr.Remove(0, gTempTimeStr.Length);
				gTempTimeStr.Append("DAY");
				gTempTimeStr.Append(day.ToString());
				gD = gTempTimeStr.ToString();
			}

			if (gH.Length < 2)
			{
				gTempTimeStr.Remove(0, gTempTimeStr.Length);
				gTempTimeStr.Append("0");
				gTempTimeStr.Append(gH);
				gH = gTempTimeStr.ToString();
			}

			if (gM.Length < 2)
			{
				gTempTimeStr.Remove(0, gTempTimeStr.Length);
				gTempTimeStr.Append("0");
				gTempTimeStr.Append(gM);
				gM = gTempTimeStr.ToString();
			}

			if (gS.Length < 2)
			{
				gTempTimeStr.Remove(0, gTempTimeStr.Length);
				gTempTimeStr.Append("0");
				gTempTimeStr.Append(gS);
				gS = gTempTimeStr.ToString();
			}

			gTempTimeStr.Remove(0, gTempTimeStr.Length);

			if (day > 0)
			{
				gTempTimeStr.Append(gD);
				gTempTimeStr.Append(" ");
			}

			if (gH.Equals("00"))
			{
				gTempTimeStr.Append("00:");
				gTempTimeStr.Append(gM);
				gTempTimeStr.Append(":");
				gTempTimeStr.Append(gS);
			}
			else
			{
				gTempTimeStr.Append(gH);
				gTempTimeStr.Append(":");
				gTempTimeStr.Append(gM);
				gTempTimeStr.Append(":");
				gTempTimeStr.Append(gS);
			}
			return gTempTimeStr.ToString();
		}
		return "x2";
	}


	public static string GetMoneyText(ScottGarland.BigInteger nValue)
	{
		string tempString = nValue.ToString();
		int tempLength = (tempString.TrimStart('-').Length - 1) / 3;

		gTempOffsetValue = nValue;
		int save_point = 0;
		for (int i = 0; i < tempLength; i++)
		{
			tempString = tempString.Insert(tempString.Length - 3 - save_point, ",");
			save_point = save_point + 4;
		}
		return tempString;
	}
	public static float Gage( ScottGarland.BigInteger nLeft, ScottGarland.BigInteger nMax )
	{
		m_BigGage = nLeft;
		m_BigGage = m_BigGage > nMax ? nMax : m_BigGage;
		m_BigGage = m_BigGage * 1000000 / nMax;
		return ((float)long.Parse( m_BigGage.ToString() )) / 1000000f;
	}
	public static string GetMoneyText(string nStrValue)
	{
		string tempString = nStrValue;
		int tempLength = (tempString.TrimStart('-').Length - 1) / 3;

		int save_point = 0;
		for (int i = 0; i < tempLength; i++)
		{
			tempString = tempString.Insert(tempString.Length - 3 - save_point, ",");
			save_point = save_point + 4;
		}
		return tempString;
	}

	public static void SetImageColor(Image nImage, float r, float g, float b, float a)
	{
		gTempColor = nImage.color;
		gTempColor.r = r / 255f;
		gTempColor.g = g / 255f;
		gTempColor.b = b / 255f;
		gTempColor.a = a / 255f;
		nImage.color = gTempColor;
	}

	public static void SetTextColor(Text nText, float r, float g, float b, float a)
	{
		gTempColor = nText.color;
		gTempColor.r = (r / 255);
		gTempColor.g = (g / 255);
		gTempColor.b = (b / 255);
		gTempColor.a = (a / 255) > 0 ? (a / 255) : 0f;
		nText.color = gTempColor;
	}

	public static void SetGradeColor(Image nImage, int nIndex)
	{
		switch (nIndex)
		{
		case 0:
			{
				SetImageColor(nImage, 154, 154, 154, 255);
			}
			break;
		case 1:
			{
				SetImageColor(nImage, 0, 90, 255, 255);
			}
			break;
		case 2:
			{
				SetImageColor(nImage, 30, 255, 0, 255);
			}
			break;
		case 3:
			{
				SetImageColor(nImage, 0, 212, 255, 255);
			}
			break;
		case 4:
			{
				SetImageColor(nImage, 255, 0, 248, 255);
			}
			break;
		case 5:
			{
				SetImageColor(nImage, 255, 0, 0, 255);
			}
			break;
		}
	}

	public static void SetGradeColorText(Text nText, int nIndex)
	{
		switch (nIndex)
		{
		case 0:
			{
				SetTextColor(nText, 255, 255, 255, 255);
			}
			break;
		case 1:
			{
				SetTextColor(nText, 0, 90, 255, 255);
			}
			break;
		case 2:
			{
				SetTextColor(nText, 30, 255, 0, 255);
			}
			break;
		case 3:
			{

				SetTextColor(nText, 0, 212, 255, 255);
			}
			break;
		case 4:
			{
				SetTextColor(nText, 255, 0, 248, 255);
			}
			break;
		case 5:
			{
				SetTextColor(nText, 255, 0, 0, 255);

			}
			break;
		}
	}

	public static string GradeColorString(int nGrade)
	{
		switch (nGrade)
		{
		case 0:
			return "#FFFFFF";
		case 1:
			return "#005AFF";
		case 2:
			return "#1EFF00";
		case 3:
			return "#00D4FF";
		case 4:
			return "#FF00F8";
		case 5:
			return "#FF0000";
		default:
			return "";
		}
	}

	public static bool GameObjectSetEnable(GameObject nImage, bool nEnable)
	{
		if (nEnable)
		{
			if (!nImage.gameObject.activeSelf)
			{
				nImage.gameObject.SetActive(true);
				return true;
			}
		}
		else
		{
			if (nImage.gameObject.activeSelf)
			{
				nImage.gameObject.SetActive(false);
				return true;
			}
		}
		return false;
	}


	public static int[] ResetArray(int[] nArray, int nValue)
	{
		for (int i = 0; i < nArray.Length; i++)
		{
			nArray[i] = nValue;
		}
		return nArray;
	}

	//여기서부터 long형 매소드
	public static long GetPercent(long nOriginalValue, int nPercent)
	{
		return (nOriginalValue * nPercent) / 100;
	}
	public static StringBuilder gReturn = new StringBuilder();
	public static string ShortString(long nNumber)
	{
		return ShortString( nNumber.ToString() );
	}
	public static string ShortString( string nNumber )
	{
		gReturn.Remove(0, gReturn.Length);
		int tempPoint = (nNumber.Length - 1) / 3;
		int tempPoint2 = (nNumber.Length - 1) % 3;
		if ( tempPoint == 0)
			gReturn.Append( nNumber );
		else
		{
			int tempValue = int.Parse( nNumber.Substring(0, 3) );
			if (tempPoint2 == 0)
			{
				gReturn.Append( ( tempValue / 100 ).ToString() );
				gReturn.Append( "." );
				if (tempValue % 100 < 10)
				{
					gReturn.Append( "0" );
					gReturn.Append( ( tempValue % 100 ).ToString() );
				} else {
					gReturn.Append( ( tempValue % 100 ).ToString() );
				}
			} else if (tempPoint2 == 1)
			{
				gReturn.Append( ( tempValue / 10 ).ToString() );
				gReturn.Append( "." );
				gReturn.Append( ( tempValue % 10 ).ToString() );
			} else if (tempPoint2 == 2)
			{
				gReturn.Append( tempValue.ToString() );
			}
			gReturn.Append( getGrade( tempPoint + 1 ) );

		}
		return gReturn.ToString();
	}

	public static string getGrade(int nGrade)
	{
		if (nGrade == 1)
		{
			return "";
		}
		else if (nGrade == 2)
		{
			return "A";
		}
		else if (nGrade == 3)
		{
			return "B";
		}
		else if (nGrade == 4)
		{
			return "C";
		}
		else if (nGrade == 5)
		{
			return "D";
		}
		else if (nGrade == 6)
		{
			return "E";
		}
		else if (nGrade == 7)
		{
			return "F";
		}
		else if (nGrade == 8)
		{
			return "G";
		}
		else if (nGrade == 9)
		{
			return "H";
		}
		else if (nGrade == 10)
		{
			return "I";
		}
		else if (nGrade == 11)
		{
			return "J";
		}
		else if (nGrade == 12)
		{
			return "K";
		}
		else if (nGrade == 13)
		{
			return "L";
		}
		else if (nGrade == 14)
		{
			return "M";
		}
		else if (nGrade == 15)
		{
			return "N";
		}
		else if (nGrade == 16)
		{
			return "O";
		}
		else if (nGrade == 17)
		{
			return "P";
		}
		else if (nGrade == 18)
		{
			return "Q";
		}
		else if (nGrade == 19)
		{
			return "R";
		}
		else if (nGrade == 20)
		{
			return "S";
		}
		else if (nGrade == 21)
		{
			return "T";
		}
		else if (nGrade == 22)
		{
			return "U";
		}
		else if (nGrade == 23)
		{
			return "V";
		}
		else if (nGrade == 24)
		{
			return "W";
		}
		else if (nGrade == 25)
		{
			return "X";
		}
		else if (nGrade == 26)
		{
			return "Y";
		}
		else if (nGrade == 27)
		{
			return "Z";
		}
		else if (nGrade == 28)
		{
			return "a";
		}
		else if (nGrade == 29)
		{
			return "b";
		}
		else if (nGrade == 30)
		{
			return "c";
		}
		else if (nGrade == 31)
		{
			return "d";
		}
		else if (nGrade == 32)
		{
			return "e";
		}
		else if (nGrade == 33)
		{
			return "f";
		}
		else if (nGrade == 34)
		{
			return "g";
		}
		else if (nGrade == 35)
		{
			return "h";
		}
		else if (nGrade == 36)
		{
			return "i";
		}
		else if (nGrade == 37)
		{
			return "j";
		}
		else if (nGrade == 38)
		{
			return "k";
		}
		else if (nGrade == 39)
		{
			return "l";
		}
		else if (nGrade == 40)
		{
			return "m";
		}
		else if (nGrade == 41)
		{
			return "n";
		}
		else if (nGrade == 42)
		{
			return "o";
		}
		else if (nGrade == 43)
		{
			return "p";
		}
		else if (nGrade == 44)
		{
			return "q";
		}
		else if (nGrade == 45)
		{
			return "r";
		}
		else if (nGrade == 46)
		{
			return "s";
		}
		else if (nGrade == 47)
		{
			return "t";
		}
		else if (nGrade == 48)
		{
			return "u";
		}
		else if (nGrade == 49)
		{
			return "v";
		}
		else if (nGrade == 50)
		{
			return "w";
		}
		else if (nGrade == 51)
		{
			return "x";
		}
		else if (nGrade == 52)
		{
			return "y";
		}
		else if (nGrade == 53)
		{
			return "z";
		}
		else if (nGrade == 54)
		{
			return "AA";
		}
		else if (nGrade == 55)
		{
			return "BB";
		}
		else if (nGrade == 56)
		{
			return "CC";
		}
		else if (nGrade == 57)
		{
			return "DD";
		}
		else if (nGrade == 58)
		{
			return "EE";
		}
		else if (nGrade == 59)
		{
			return "FF";
		}
		else if (nGrade == 60)
		{
			return "GG";
		}
		else if (nGrade == 61)
		{
			return "HH";
		}
		else if (nGrade == 62)
		{
			return "II";
		}
		else if (nGrade == 63)
		{
			return "JJ";
		}
		else if (nGrade == 64)
		{
			return "KK";
		}
		else if (nGrade == 65)
		{
			return "LL";
		}
		else if (nGrade == 66)
		{
			return "MM";
		}
		else if (nGrade == 67)
		{
			return "NN";
		}
		else if (nGrade == 68)
		{
			return "OO";
		}
		else if (nGrade == 69)
		{
			return "PP";
		}
		else if (nGrade == 70)
		{
			return "QQ";
		}
		else if (nGrade == 71)
		{
			return "RR";
		}
		else if (nGrade == 72)
		{
			return "SS";
		}
		else if (nGrade == 73)
		{
			return "TT";
		}
		else if (nGrade == 74)
		{
			return "UU";
		}
		else if (nGrade == 75)
		{
			return "VV";
		}
		else if (nGrade == 76)
		{
			return "WW";
		}
		else if (nGrade == 77)
		{
			return "XX";
		}
		else if (nGrade == 78)
		{
			return "YY";
		}
		else if (nGrade == 79)
		{
			return "ZZ";
		}
		else if (nGrade == 80)
		{
			return "aa";
		}
		else if (nGrade == 81)
		{
			return "bb";
		}
		else if (nGrade == 82)
		{
			return "cc";
		}
		else if (nGrade == 83)
		{
			return "dd";
		}
		else if (nGrade == 84)
		{
			return "ee";
		}
		else if (nGrade == 85)
		{
			return "ff";
		}
		else if (nGrade == 86)
		{
			return "gg";
		}
		else if (nGrade == 87)
		{
			return "hh";
		}
		else if (nGrade == 88)
		{
			return "ii";
		}
		else if (nGrade == 89)
		{
			return "jj";
		}
		else if (nGrade == 90)
		{
			return "kk";
		}
		else if (nGrade == 91)
		{
			return "ll";
		}
		else if (nGrade == 92)
		{
			return "mm";
		}
		else if (nGrade == 93)
		{
			return "nn";
		}
		else if (nGrade == 94)
		{
			return "oo";
		}
		else if (nGrade == 95)
		{
			return "pp";
		}
		else if (nGrade == 96)
		{
			return "qq";
		}
		else if (nGrade == 97)
		{
			return "rr";
		}
		else if (nGrade == 98)
		{
			return "ss";
		}
		else if (nGrade == 99)
		{
			return "tt";
		}
		else if (nGrade == 100)
		{
			return "uu";
		}
		else if (nGrade == 101)
		{
			return "vv";
		}
		else if (nGrade == 102)
		{
			return "ww";
		}
		else if (nGrade == 103)
		{
			return "xx";
		}
		else if (nGrade == 104)
		{
			return "yy";
		}
		else if (nGrade == 105)
		{
			return "zz";
		}
		else
		{
			gTempStr.Remove(0, gTempStr.Length);
			gTempStr.Append("+");
			gTempStr.Append((nGrade - 27).ToString());
			return gTempStr.ToString();

		}
	}

	//아이템 장착에 따른 외관변경. 동일 인물에 대해 한번만 적용하면 되므로 static으로 처리
	public static int gSword = -1;
	public static int gHelmet = -1;
	public static int gArmor = -1;
	public static int gShied = -1;
	public static int gWing = -1;

	public static void ChangeCostume(SkeletonAnimation nSpineHero)
	{
		int nSlot = 1;
		if (nSpineHero.skeleton.FindSlot("Sword") != null)
		{
			if (gSword != DEF.BEST_SWORD)
			{
				gSword = DEF.BEST_SWORD;
				gTempStr.Remove(0, gTempStr.Length);
				gTempStr.Append("sword_");
				gTempStr.Append(gSword + 1);
				nSpineHero.skeleton.SetAttachment("Sword", gTempStr.ToString());
			}
		}

		#region [머리]
		if (nSpineHero.skeleton.FindSlot("Helmet_1") != null)
		{
			int x = 0;
			x = DEF.BEST_HELMET / 5;
			if (x > 0)
			{
				gTempStr.Remove(0, gTempStr.Length);
				gTempStr.Append("head_");
				gTempStr.Append(nSlot);
				gTempStr.Append("_");
				gTempStr.Append(x);
				nSpineHero.skeleton.SetAttachment("Helmet_1", gTempStr.ToString());
			}
		}
		#endregion
		#region [방패] defense_1
		if (nSpineHero.skeleton.FindSlot("defense_1") != null)
		{
			int x = 0;
			x = DEF.BEST_SHIELD / 5;
			if (x > 0)
			{
				gTempStr.Remove(0, gTempStr.Length);
				gTempStr.Append("shield_");
				gTempStr.Append(nSlot);
				gTempStr.Append("_");
				gTempStr.Append(x);
				nSpineHero.skeleton.SetAttachment("defense_1", gTempStr.ToString());
			}
		}
		#endregion
		#region [날개]
		if (nSpineHero.skeleton.FindSlot("wing_right") != null)
		{
			int x = 0;
			x = DEF.BEST_WING / 5;
			if (x > 0)
			{
				gTempStr.Remove(0, gTempStr.Length);
				gTempStr.Append("wing_right_");
				gTempStr.Append(nSlot);
				gTempStr.Append("_");
				gTempStr.Append(x);
				nSpineHero.skeleton.SetAttachment("wing_right", gTempStr.ToString());
			}
		}

		if (nSpineHero.skeleton.FindSlot("wing_left") != null)
		{
			int x = 0;
			x = DEF.BEST_WING / 5;
			if (x > 0)
			{
				gTempStr.Remove(0, gTempStr.Length);
				gTempStr.Append("wing_left_");
				gTempStr.Append(nSlot);
				gTempStr.Append("_");
				gTempStr.Append(x);
				nSpineHero.skeleton.SetAttachment("wing_left", gTempStr.ToString());
			}
		}

		#endregion
		#region [갑옷]
		if (nSpineHero.skeleton.FindSlot("Arm_L_Lower_1") != null && nSpineHero.skeleton.FindSlot("Arm_R_Lower_1") != null &&
		    nSpineHero.skeleton.FindSlot("Arm_L_Upper_1") != null && nSpineHero.skeleton.FindSlot("Arm_R_Upper_1") != null &&
		    nSpineHero.skeleton.FindSlot("Shoulder_L_1") != null && nSpineHero.skeleton.FindSlot("Shoulder_R_1") != null &&
		    nSpineHero.skeleton.FindSlot("Body_Upper_1") != null && nSpineHero.skeleton.FindSlot("Body_Lower_1") != null &&
		    nSpineHero.skeleton.FindSlot("Leg_R_Upper_1") != null && nSpineHero.skeleton.FindSlot("Leg_R_Lower_1") != null &&
		    nSpineHero.skeleton.FindSlot("Leg_L_Upper_1") != null && nSpineHero.skeleton.FindSlot("Leg_L_Lower_1") != null)
		{
			int x = 0;
			x = DEF.BEST_ARMOR / 5;
			if (x > 0)
			{
				try
				{
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("arm_left_down_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Arm_L_Lower_1", gTempStr.ToString());
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("arm_right_down_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Arm_R_Lower_1", gTempStr.ToString());
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("arm_left_up_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Arm_L_Upper_1", gTempStr.ToString());
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("arm_right_up_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Arm_R_Upper_1", gTempStr.ToString());
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("shoulder_left_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Shoulder_L_1", gTempStr.ToString());
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("shoulder_right_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Shoulder_R_1", gTempStr.ToString());
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("body_up_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Body_Upper_1", gTempStr.ToString());
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("body_down_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Body_Lower_1", gTempStr.ToString());
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("leg_right_up_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Leg_R_Upper_1", gTempStr.ToString());
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("leg_right_down_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Leg_R_Lower_1", gTempStr.ToString());
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("leg_left_up_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Leg_L_Upper_1", gTempStr.ToString());
					gTempStr.Remove(0, gTempStr.Length);
					gTempStr.Append("leg_left_down_");
					gTempStr.Append(nSlot);
					gTempStr.Append("_");
					gTempStr.Append(x);
					nSpineHero.skeleton.SetAttachment("Leg_L_Lower_1", gTempStr.ToString());
					DEF.DEBUG("ChangeArmor");
				}
				catch (System.Exception)
				{
					DEF.DEBUG("Fail ChangeArmor");
				}
			}
		}
		#endregion
	}
}

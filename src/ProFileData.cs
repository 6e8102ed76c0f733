/*
 * The records that ProFile keeps. structPlayerData is one player slot and structProFileData the
 * whole saved record: the options, the current slot index and the slot array strPlayerData. Both
 * are value types, so copying a slot copies all its fields. The fields follow the order in which
 * Ios_SaveProFile writes them, each typed as Ios_LoadProFile reads it (ReadInt32 int, ReadDouble
 * double, ReadString string).
 */

//** One player slot
public struct structPlayerData
{
	public string sPlayerName;
	public int iUseCurentSlot;
	public int iGameFail;
	public int iDifficult;
	public int iTopScores;
	public int iCurentLevel;
	public int iScoress;
	public int iCompliteLevel;
	public int iCurentWeapon;
	public int iShowHelp;
	public int iUpdateHut;
	public int iCurentLife;
	public int i_FerstStart;
	public int i_Armour;
	public int iGameWiner;
	// total play time in seconds
	public double fTimeTotal;
	// weapon slots
	public int iWeaponSlot_00;
	public int iWeaponSlot_01;
	public int iWeaponSlot_02;
	public int iWeaponSlot_03;
	public int iWeaponSlot_04;
	public int iWeaponSlot_05;
	public int iWeaponSlot_06;
	public int iWeaponSlot_07;
	public int iWeaponSlot_08;
	public int iWeaponSlot_09;
	public int iWeaponSlot_10;
	public int iWeaponSlot_11;
	public int iWeaponSlot_12;
	public int iWeaponSlot_13;
	public int iWeaponSlot_14;
	public int iWeaponSlot_15;
	public int iWeaponSlot_16;
	public int iWeaponSlot_17;
	public int iWeaponSlot_18;
	public int iWeaponSlot_19;
	// ammunition reserves
	public int iAmmo_00;
	public int iAmmo_01;
	public int iAmmo_02;
	public int iAmmo_03;
	public int iAmmo_04;
	public int iAmmo_05;
	public int iAmmo_06;
	public int iAmmo_07;
	public int iAmmo_08;
	public int iAmmo_09;
	public int iAmmo_10;
	public int iAmmo_11;
	public int iAmmo_12;
	public int iAmmo_13;
	public int iAmmo_14;
	public int iAmmo_15;
	public int iAmmo_16;
	public int iAmmo_17;
	public int iAmmo_18;
	public int iAmmo_19;
	// one-time tips already shown, 1 when shown (enum_Helpful 0 to 9)
	public int iShowHelpful_01;
	public int iShowHelpful_02;
	public int iShowHelpful_03;
	public int iShowHelpful_04;
	public int iShowHelpful_05;
	public int iShowHelpful_06;
	public int iShowHelpful_07;
	public int iShowHelpful_08;
	public int iShowHelpful_09;
	public int iShowHelpful_10;
}

//** The whole saved record: header, options, then the slots
public struct structProFileData
{
	// profile in use and the current slot
	public int iUseCurentProfile;
	public int iCurentPlayer;
	// options
	public int OPTONS_iAntiAliasing;
	public int OPTONS_iFullScren;
	public int OPTONS_Reserv_01;
	public int OPTONS_Reserv_02;
	public int OPTONS_Reserv_03;
	public int OPTONS_Reserv_04;
	// volumes, sensitivity and reserves
	public double OPTONS_dSoundVol;
	public double OPTONS_dMusicVol;
	public double OPTONS_dSFXVol;
	public double OPTONS_Sensitivity;
	public double OPTONS_Rezerv_02;
	public double OPTONS_Rezerv_03;
	public double OPTONS_Rezerv_04;
	// player slots
	public structPlayerData[] strPlayerData;
}

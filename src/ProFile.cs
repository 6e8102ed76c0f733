/*
 * Holds one in-memory record with the game options and eight player slots, fills it with defaults
 * in the static constructor, and then overwrites it from storage. The backend is chosen by
 * iCurenSaveSistem: 0 reads and writes a binary file under the ApplicationData folder, and 1 uses
 * PlayerPrefs keys. LoadProFile and SaveProFile only dispatch to one of the two. Game code works
 * on str_PlayerData, a copy of the slot picked by iCurentPlayer: LoadCurentPlayer copies the slot
 * out, SaveCurentPlayer copies it back, and only SaveProFile makes the change durable. A copy of
 * slot 0's defaults is taken before any load, so ResetProFile always restores the starting values.
 */
using System;
using UnityEngine;
using System.IO;

public static class ProFile 
{		

	/// <summary>
	/// Sets the length of the slot array and the number of slot records the binary file reads and
	/// writes. Raising it makes a file written with the old count end before the loop does, and
	/// ReadInt32 or ReadString then throws EndOfStreamException, which ends the load there. Static field initializers run
	/// before the static constructor body, so this value is already set when the array is created.
	/// </summary>
	private static int NUM_SAVE_BLOOKS=8;//количество ячеек под сохранение игроков
	 
	/// <summary>
	/// Only this initializer sets it, so the backend is fixed at build time. The constructor builds
	/// the file paths only when it is 0, which leaves sCurentDirectory and sCurentPat null under 1,
	/// where only the PlayerPrefs methods run.
	/// </summary>
	private static int iCurenSaveSistem=0; //выбирает какой системой для сохранения используем 0-ios 1-PlayerPref
	
	/// <summary>
	/// Working copy of the active slot that the rest of the game reads and edits. The constructor
	/// writes fields straight into fresh array elements, so the slot type is a value type. This is
	/// therefore a full copy, and edits stay out of str_ProFileData until SaveCurentPlayer.
	/// </summary>
	public static structPlayerData str_PlayerData;
	/// <summary>
	/// The whole persisted record: options, the current slot index iCurentPlayer and the slot
	/// array. Both load paths write straight into it, and both save paths serialize it.
	/// </summary>
	public static structProFileData str_ProFileData;
	/// <summary>
	/// Copy of slot 0 taken by SetResetPlayerData before any load, so it always holds the
	/// constructor defaults, including the name "Player_0".
	/// </summary>
	public static structPlayerData str_ResetPlayerData; // структура для сброса настроек


	public static string sGameName;	
	/// <summary>
	/// Only Ios_LoadProFile uses it, to create the folder before the first save; it and sCurentPat
	/// are built from the same ApplicationData path plus sGameName.
	/// </summary>
	public static string sCurentDirectory;//сохраняется курентная директория в которой находится файл сохранения "ProFile.dat"
	/// <summary>
	/// Full file path, such as the ApplicationData folder followed by
	/// /AllEvilNight_2_GameTop/ProFile.dat. Ios_LoadProFile and Ios_SaveProFile both open it.
	/// </summary>
	private static string sCurentPat;// сохраняется пут в котором находится файл ProFile.dat


	/// <summary>
	/// Runs once, on the first access to any ProFile member, and does the whole startup in a fixed
	/// order: paths, defaults for all slots, the reset copy, a first copy of the current slot, then
	/// the load from storage. The reset copy must come before LoadProFile, or it would capture
	/// loaded progress instead of defaults.
	/// </summary>
	static ProFile()						 	
	{			
		// ceare curent paht
		if(iCurenSaveSistem==0)// если выбрано сохранение в ios то к пату прибавляем игровую директорию
		{
			// The leading slash separates the ApplicationData folder from the game folder; both
			// paths below append it the same way.
			sGameName = "/AllEvilNight_2_GameTop";
			sCurentDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+sGameName;
			sCurentPat		 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+sGameName+"/ProFile.dat";
		}
		
		

		//creare standart data	//сстандартные данные на все ячейки
		str_ProFileData.strPlayerData =new structPlayerData[NUM_SAVE_BLOOKS];		
		// Slot 0 is current at first. Both loaders may later replace this index from storage, and
		// every slot copy uses it as an array index, so it must stay within 0..7.
		str_ProFileData.iUseCurentProfile=0;
		str_ProFileData.iCurentPlayer	=0;
		
		
		// These option defaults stay in effect only if storage has no saved record. Under
		// PlayerPrefs, a record whose marker exists but lacks a key reads that key as 0.
		str_ProFileData.OPTONS_iAntiAliasing	=2;
		str_ProFileData.OPTONS_iFullScren		=0;
		str_ProFileData.OPTONS_Reserv_01		=0;
		str_ProFileData.OPTONS_Reserv_02		=0;
		str_ProFileData.OPTONS_Reserv_03		=0;
		str_ProFileData.OPTONS_Reserv_04		=0;
				
		// The float literals widen into double fields, which the binary loader fills with
		// ReadDouble. So 0.6f is kept as about 0.6000000238, not exactly 0.6.
		str_ProFileData.OPTONS_dSoundVol	=0.6f;
		str_ProFileData.OPTONS_dMusicVol	=0.3f;
		str_ProFileData.OPTONS_dSFXVol		=0.3f;
		
		str_ProFileData.OPTONS_Sensitivity	=18;
		str_ProFileData.OPTONS_Rezerv_02	=0;
		str_ProFileData.OPTONS_Rezerv_03	=0;
		str_ProFileData.OPTONS_Rezerv_04	=0;

		
		// Gives all eight slots the same starting values apart from the name. The binary file
		// saves and restores every slot, while the PlayerPrefs path restores only slot 0, so there
		// slots 1 to 7 keep these values.
		for (int i=0;i< NUM_SAVE_BLOOKS;i++)
		{
			// Names follow the slot index, so slot 3 starts as "Player_3". In the binary file each
			// default name takes a one-byte length plus its 8 characters.
			str_ProFileData.strPlayerData[i].sPlayerName="Player_"+(i);
			str_ProFileData.strPlayerData[i].iUseCurentSlot	=0;		
			str_ProFileData.strPlayerData[i].iGameFail		=0;
			str_ProFileData.strPlayerData[i].iDifficult		=1;		
			str_ProFileData.strPlayerData[i].iTopScores		=0;
			str_ProFileData.strPlayerData[i].iCurentLevel	=2;
			str_ProFileData.strPlayerData[i].iScoress		=0;
			str_ProFileData.strPlayerData[i].iCompliteLevel	=0;

			str_ProFileData.strPlayerData[i].iCurentWeapon	=10;
			str_ProFileData.strPlayerData[i].iShowHelp		=1;		
			str_ProFileData.strPlayerData[i].iUpdateHut		=0;
			str_ProFileData.strPlayerData[i].iCurentLife	=100;
			str_ProFileData.strPlayerData[i].i_FerstStart	=0;
			str_ProFileData.strPlayerData[i].i_Armour		=1;
			str_ProFileData.strPlayerData[i].iGameWiner		=0;
			str_ProFileData.strPlayerData[i].fTimeTotal		=0;
			
			
			str_ProFileData.strPlayerData[i].iWeaponSlot_00 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_01 =1;
			str_ProFileData.strPlayerData[i].iWeaponSlot_02 =1;
			str_ProFileData.strPlayerData[i].iWeaponSlot_03 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_04 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_05 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_06 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_07 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_08 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_09 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_10 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_11 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_12 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_13 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_14 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_15 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_16 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_17 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_18 =0;
			str_ProFileData.strPlayerData[i].iWeaponSlot_19 =0;
			
			str_ProFileData.strPlayerData[i].iAmmo_00 	=50;
			str_ProFileData.strPlayerData[i].iAmmo_01 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_02 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_03 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_04 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_05 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_06 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_07 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_08 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_09 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_10 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_11 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_12 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_13 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_14 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_15 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_16 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_17 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_18 	=0;
			str_ProFileData.strPlayerData[i].iAmmo_19 	=0;
			
			str_ProFileData.strPlayerData[i].iShowHelpful_01	=0;
			str_ProFileData.strPlayerData[i].iShowHelpful_02	=0;
			str_ProFileData.strPlayerData[i].iShowHelpful_03	=0;
			str_ProFileData.strPlayerData[i].iShowHelpful_04	=0;
			str_ProFileData.strPlayerData[i].iShowHelpful_05	=0;
			str_ProFileData.strPlayerData[i].iShowHelpful_06	=0;
			str_ProFileData.strPlayerData[i].iShowHelpful_07	=0;
			str_ProFileData.strPlayerData[i].iShowHelpful_08	=0;
			str_ProFileData.strPlayerData[i].iShowHelpful_09	=0;
			str_ProFileData.strPlayerData[i].iShowHelpful_10	=0;
						
		}
								
		
		//menegment of date
		SetResetPlayerData();
		// Fills str_PlayerData from slot 0's defaults. Each load path also ends by calling
		// LoadCurentPlayer, so this early copy is replaced once storage has been read.
		LoadCurentPlayer();
		// Reads storage over the defaults. On a first run nothing is found, so the chosen backend
		// writes the defaults out, and storage holds a complete record once the constructor returns,
		// unless the file was cut short.
		LoadProFile();
		
	}


	/// <summary>
	/// Has no body. Calling it only forces the static constructor to run, and with it the load from
	/// storage, at a point the caller picks rather than at the first other access.
	/// </summary>
	public static void InitProFile()
	{
		
	}//for call start
	

	/// <summary>
	/// Dispatches on iCurenSaveSistem; a value other than 0 or 1 matches neither test, and nothing
	/// is loaded.
	/// </summary>
	public static void LoadProFile()
	{
		if(iCurenSaveSistem==0)					
			Ios_LoadProFile();
			
		if(iCurenSaveSistem==1)					
			PleyrPref_LoadProFile();	
	}
	
	
	/// <summary>
	/// Restores the options and slot 0 from separate PlayerPrefs keys, or on a first run stores the
	/// defaults. Key names do not follow field names: iGameFail lives under "Ad_iUseCurSl" and
	/// OPTONS_Sensitivity under "Ad_Rezerv_01". Any key change must be made in this method and in
	/// PleyrPref_SaveProFile together.
	/// </summary>
	public static void PleyrPref_LoadProFile()
	{
		
		// The marker key says a record was saved before; it is written only in the else branch,
		// just before the first save.
		if(PlayerPrefs.HasKey("AllEvilNight_2"))
		{
			str_ProFileData.iUseCurentProfile				=PlayerPrefs.GetInt("Ad_iUse");
			str_ProFileData.iCurentPlayer					=PlayerPrefs.GetInt("Ad_iCurentPlayer");
			str_ProFileData.OPTONS_iAntiAliasing			=PlayerPrefs.GetInt("Ad_iVideoMode");
			str_ProFileData.OPTONS_iFullScren				=PlayerPrefs.GetInt("Ad_iFullScren");
			str_ProFileData.OPTONS_Reserv_01				=PlayerPrefs.GetInt("Ad_OPTONS_Reserv_01");
			str_ProFileData.OPTONS_Reserv_02				=PlayerPrefs.GetInt("Ad_OPTONS_Reserv_02");
			str_ProFileData.OPTONS_Reserv_03				=PlayerPrefs.GetInt("Ad_OPTONS_Reserv_03");
			str_ProFileData.OPTONS_Reserv_04				=PlayerPrefs.GetInt("Ad_OPTONS_Reserv_04");
			str_ProFileData.OPTONS_dSoundVol				=PlayerPrefs.GetFloat("Ad_dSoundVol");
			str_ProFileData.OPTONS_dMusicVol				=PlayerPrefs.GetFloat("Ad_dMusicVol");
			str_ProFileData.OPTONS_dSFXVol					=PlayerPrefs.GetFloat("Ad_dSFXVol");
			str_ProFileData.OPTONS_Sensitivity				=PlayerPrefs.GetFloat("Ad_Rezerv_01");
			str_ProFileData.OPTONS_Rezerv_02				=PlayerPrefs.GetFloat("Ad_Rezerv_02");
			str_ProFileData.OPTONS_Rezerv_03				=PlayerPrefs.GetFloat("Ad_Rezerv_03");
			str_ProFileData.OPTONS_Rezerv_04				=PlayerPrefs.GetFloat("Ad_Rezerv_04");
			// Only slot 0 is read here, whatever iCurentPlayer holds; slots 1 to 7 keep their
			// constructor defaults.
			str_ProFileData.strPlayerData[0].sPlayerName	=PlayerPrefs.GetString("Ad_sPlayerName");
			str_ProFileData.strPlayerData[0].iUseCurentSlot	=PlayerPrefs.GetInt("Ad_Reserv_05");
			str_ProFileData.strPlayerData[0].iGameFail		=PlayerPrefs.GetInt("Ad_iUseCurSl");
			str_ProFileData.strPlayerData[0].iDifficult		=PlayerPrefs.GetInt("Ad_iDiff");
			str_ProFileData.strPlayerData[0].iTopScores		=PlayerPrefs.GetInt("Ad_SpeedLimit");
			str_ProFileData.strPlayerData[0].iCurentLevel	=PlayerPrefs.GetInt("Ad_CurLevel");
			str_ProFileData.strPlayerData[0].iScoress		=PlayerPrefs.GetInt("Ad_iScoress");
			str_ProFileData.strPlayerData[0].iCompliteLevel	=PlayerPrefs.GetInt("Ad_iCompliteLevel");
			str_ProFileData.strPlayerData[0].iCurentWeapon	=PlayerPrefs.GetInt("Ad_iCurentWeapon");	
			str_ProFileData.strPlayerData[0].iShowHelp		=PlayerPrefs.GetInt("Ad_iShowHelp");
			str_ProFileData.strPlayerData[0].iUpdateHut		=PlayerPrefs.GetInt("Ad_UpdateHut");
			str_ProFileData.strPlayerData[0].iCurentLife	=PlayerPrefs.GetInt("Ad_Reserv_03");
			str_ProFileData.strPlayerData[0].i_FerstStart	=PlayerPrefs.GetInt("Ad_Reserv_04");
			str_ProFileData.strPlayerData[0].i_Armour		=PlayerPrefs.GetInt("Ad_Reserv_06");
			str_ProFileData.strPlayerData[0].iGameWiner		=PlayerPrefs.GetInt("Ad_Reserv_07");
			// PlayerPrefs holds floats, so a double like fTimeTotal comes back rounded to float
			// precision: 1234.5678 is returned as 1234.5677490234375.
			str_ProFileData.strPlayerData[0].fTimeTotal		=PlayerPrefs.GetFloat("Ad_fTimeTotal");
			str_ProFileData.strPlayerData[0].iWeaponSlot_00	=PlayerPrefs.GetInt("Ad_Bo00");
			str_ProFileData.strPlayerData[0].iWeaponSlot_01	=PlayerPrefs.GetInt("Ad_Bo01");
			str_ProFileData.strPlayerData[0].iWeaponSlot_02	=PlayerPrefs.GetInt("Ad_Bo02");
			str_ProFileData.strPlayerData[0].iWeaponSlot_03	=PlayerPrefs.GetInt("Ad_Bo03");
			str_ProFileData.strPlayerData[0].iWeaponSlot_04	=PlayerPrefs.GetInt("Ad_Bo04");
			str_ProFileData.strPlayerData[0].iWeaponSlot_05	=PlayerPrefs.GetInt("Ad_Bo05");
			str_ProFileData.strPlayerData[0].iWeaponSlot_06	=PlayerPrefs.GetInt("Ad_Bo06");
			str_ProFileData.strPlayerData[0].iWeaponSlot_07	=PlayerPrefs.GetInt("Ad_Bo07");
			str_ProFileData.strPlayerData[0].iWeaponSlot_08	=PlayerPrefs.GetInt("Ad_Bo08");
			str_ProFileData.strPlayerData[0].iWeaponSlot_09	=PlayerPrefs.GetInt("Ad_Bo09");
			str_ProFileData.strPlayerData[0].iWeaponSlot_10	=PlayerPrefs.GetInt("Ad_Bo10");
			str_ProFileData.strPlayerData[0].iWeaponSlot_11	=PlayerPrefs.GetInt("Ad_Bo11");
			str_ProFileData.strPlayerData[0].iWeaponSlot_12	=PlayerPrefs.GetInt("Ad_Bo12");
			str_ProFileData.strPlayerData[0].iWeaponSlot_13	=PlayerPrefs.GetInt("Ad_Bo13");
			str_ProFileData.strPlayerData[0].iWeaponSlot_14	=PlayerPrefs.GetInt("Ad_Bo14");
			str_ProFileData.strPlayerData[0].iWeaponSlot_15	=PlayerPrefs.GetInt("Ad_Bo15");
			str_ProFileData.strPlayerData[0].iWeaponSlot_16	=PlayerPrefs.GetInt("Ad_Bo16");
			str_ProFileData.strPlayerData[0].iWeaponSlot_17	=PlayerPrefs.GetInt("Ad_Bo17");
			str_ProFileData.strPlayerData[0].iWeaponSlot_18	=PlayerPrefs.GetInt("Ad_Bo18");
			str_ProFileData.strPlayerData[0].iWeaponSlot_19	=PlayerPrefs.GetInt("Ad_Bo19");
			str_ProFileData.strPlayerData[0].iAmmo_00 		=PlayerPrefs.GetInt("Ad_UnloLe_00");
			str_ProFileData.strPlayerData[0].iAmmo_01 		=PlayerPrefs.GetInt("Ad_UnloLe_01");
			str_ProFileData.strPlayerData[0].iAmmo_02 		=PlayerPrefs.GetInt("Ad_UnloLe_02");
			str_ProFileData.strPlayerData[0].iAmmo_03 		=PlayerPrefs.GetInt("Ad_UnloLe_03");
			str_ProFileData.strPlayerData[0].iAmmo_04 		=PlayerPrefs.GetInt("Ad_UnloLe_04");
			str_ProFileData.strPlayerData[0].iAmmo_05 		=PlayerPrefs.GetInt("Ad_UnloLe_05");
			str_ProFileData.strPlayerData[0].iAmmo_06 		=PlayerPrefs.GetInt("Ad_UnloLe_06");
			str_ProFileData.strPlayerData[0].iAmmo_07 		=PlayerPrefs.GetInt("Ad_UnloLe_07");
			str_ProFileData.strPlayerData[0].iAmmo_08 		=PlayerPrefs.GetInt("Ad_UnloLe_08");
			str_ProFileData.strPlayerData[0].iAmmo_09 		=PlayerPrefs.GetInt("Ad_UnloLe_09");
			str_ProFileData.strPlayerData[0].iAmmo_10 		=PlayerPrefs.GetInt("Ad_UnloLe_10");
			str_ProFileData.strPlayerData[0].iAmmo_11 		=PlayerPrefs.GetInt("Ad_UnloLe_11");
			str_ProFileData.strPlayerData[0].iAmmo_12 		=PlayerPrefs.GetInt("Ad_UnloLe_12");
			str_ProFileData.strPlayerData[0].iAmmo_13 		=PlayerPrefs.GetInt("Ad_UnloLe_13");
			str_ProFileData.strPlayerData[0].iAmmo_14 		=PlayerPrefs.GetInt("Ad_UnloLe_14");
			str_ProFileData.strPlayerData[0].iAmmo_15 		=PlayerPrefs.GetInt("Ad_UnloLe_15");
			str_ProFileData.strPlayerData[0].iAmmo_16 		=PlayerPrefs.GetInt("Ad_UnloLe_16");
			str_ProFileData.strPlayerData[0].iAmmo_17 		=PlayerPrefs.GetInt("Ad_UnloLe_17");
			str_ProFileData.strPlayerData[0].iAmmo_18 		=PlayerPrefs.GetInt("Ad_UnloLe_18");
			str_ProFileData.strPlayerData[0].iAmmo_19 		=PlayerPrefs.GetInt("Ad_UnloLe_19");
			str_ProFileData.strPlayerData[0].iShowHelpful_01=PlayerPrefs.GetInt("Ad_Helpful_01");
			str_ProFileData.strPlayerData[0].iShowHelpful_02=PlayerPrefs.GetInt("Ad_Helpful_02");
			str_ProFileData.strPlayerData[0].iShowHelpful_03=PlayerPrefs.GetInt("Ad_Helpful_03");
			str_ProFileData.strPlayerData[0].iShowHelpful_04=PlayerPrefs.GetInt("Ad_Helpful_04");
			str_ProFileData.strPlayerData[0].iShowHelpful_05=PlayerPrefs.GetInt("Ad_Helpful_05");
			str_ProFileData.strPlayerData[0].iShowHelpful_06=PlayerPrefs.GetInt("Ad_Helpful_06");
			str_ProFileData.strPlayerData[0].iShowHelpful_07=PlayerPrefs.GetInt("Ad_Helpful_07");
			str_ProFileData.strPlayerData[0].iShowHelpful_08=PlayerPrefs.GetInt("Ad_Helpful_08");
			str_ProFileData.strPlayerData[0].iShowHelpful_09=PlayerPrefs.GetInt("Ad_Helpful_09");
			str_ProFileData.strPlayerData[0].iShowHelpful_10=PlayerPrefs.GetInt("Ad_Helpful_10");		
			
		}else{
			// Sets the marker before saving, so the next run takes the read branch. When the
			// PlayerPrefs backend is selected, SaveProFile ends in PlayerPrefs.Save, which flushes
			// this marker along with the rest.
			PlayerPrefs.SetInt("AllEvilNight_2",1);
			SaveProFile();
		}
		// Copies slot iCurentPlayer out into str_PlayerData; an index outside 0..7 throws
		// IndexOutOfRangeException.
		LoadCurentPlayer();
	}
	
	
	
	/// <summary>
	/// Writes the same keys PleyrPref_LoadProFile reads, options first and then slot 0 only; the
	/// other slots never reach PlayerPrefs.
	/// </summary>
	public static void PleyrPref_SaveProFile()
	{
		PlayerPrefs.SetInt("Ad_iUse",str_ProFileData.iUseCurentProfile);
		PlayerPrefs.SetInt("Ad_iCurentPlayer",str_ProFileData.iCurentPlayer);
		PlayerPrefs.SetInt("Ad_iVideoMode",str_ProFileData.OPTONS_iAntiAliasing);
		PlayerPrefs.SetInt("Ad_iFullScren",str_ProFileData.OPTONS_iFullScren);
		PlayerPrefs.SetInt("Ad_OPTONS_Reserv_01",str_ProFileData.OPTONS_Reserv_01);
		PlayerPrefs.SetInt("Ad_OPTONS_Reserv_02",str_ProFileData.OPTONS_Reserv_02);
		PlayerPrefs.SetInt("Ad_OPTONS_Reserv_03",str_ProFileData.OPTONS_Reserv_03);		
		PlayerPrefs.SetInt("Ad_OPTONS_Reserv_04",str_ProFileData.OPTONS_Reserv_04);		
		
		// Doubles are cast down to float because PlayerPrefs stores only int, float and string;
		// the reduced precision is what the loader gets back.
		PlayerPrefs.SetFloat("Ad_dSoundVol",(float)str_ProFileData.OPTONS_dSoundVol);
		PlayerPrefs.SetFloat("Ad_dMusicVol",(float)str_ProFileData.OPTONS_dMusicVol);
		PlayerPrefs.SetFloat("Ad_dSFXVol",(float)str_ProFileData.OPTONS_dSFXVol);
		PlayerPrefs.SetFloat("Ad_Rezerv_01",(float)str_ProFileData.OPTONS_Sensitivity);
		PlayerPrefs.SetFloat("Ad_Rezerv_02",(float)str_ProFileData.OPTONS_Rezerv_02);
		PlayerPrefs.SetFloat("Ad_Rezerv_03",(float)str_ProFileData.OPTONS_Rezerv_03);
		PlayerPrefs.SetFloat("Ad_Rezerv_04",(float)str_ProFileData.OPTONS_Rezerv_04);

				
		// The slot-0 fields go under keys paired exactly as the loader reads them, so a key
		// changed here alone would make that field load as 0 or an empty name.
		PlayerPrefs.SetString("Ad_sPlayerName",str_ProFileData.strPlayerData[0].sPlayerName);
		PlayerPrefs.SetInt("Ad_Reserv_05",str_ProFileData.strPlayerData[0].iUseCurentSlot);				
		PlayerPrefs.SetInt("Ad_iUseCurSl",str_ProFileData.strPlayerData[0].iGameFail);
		PlayerPrefs.SetInt("Ad_iDiff",str_ProFileData.strPlayerData[0].iDifficult);
		PlayerPrefs.SetInt("Ad_SpeedLimit",str_ProFileData.strPlayerData[0].iTopScores);
		PlayerPrefs.SetInt("Ad_CurLevel",str_ProFileData.strPlayerData[0].iCurentLevel);
		PlayerPrefs.SetInt("Ad_iScoress",str_ProFileData.strPlayerData[0].iScoress);
		PlayerPrefs.SetInt("Ad_iCompliteLevel",str_ProFileData.strPlayerData[0].iCompliteLevel);
		PlayerPrefs.SetInt("Ad_iCurentWeapon",str_ProFileData.strPlayerData[0].iCurentWeapon);
		PlayerPrefs.SetInt("Ad_iShowHelp",str_ProFileData.strPlayerData[0].iShowHelp);
		PlayerPrefs.SetInt("Ad_UpdateHut",str_ProFileData.strPlayerData[0].iUpdateHut);
		PlayerPrefs.SetInt("Ad_Reserv_03",str_ProFileData.strPlayerData[0].iCurentLife);
		PlayerPrefs.SetInt("Ad_Reserv_04",str_ProFileData.strPlayerData[0].i_FerstStart);
		PlayerPrefs.SetInt("Ad_Reserv_06",str_ProFileData.strPlayerData[0].i_Armour);
		PlayerPrefs.SetInt("Ad_Reserv_07",str_ProFileData.strPlayerData[0].iGameWiner);
		PlayerPrefs.SetFloat("Ad_fTimeTotal",(float)str_ProFileData.strPlayerData[0].fTimeTotal);				
		PlayerPrefs.SetInt("Ad_Bo00",str_ProFileData.strPlayerData[0].iWeaponSlot_00);						
		PlayerPrefs.SetInt("Ad_Bo01",str_ProFileData.strPlayerData[0].iWeaponSlot_01);						
		PlayerPrefs.SetInt("Ad_Bo02",str_ProFileData.strPlayerData[0].iWeaponSlot_02);						
		PlayerPrefs.SetInt("Ad_Bo03",str_ProFileData.strPlayerData[0].iWeaponSlot_03);						
		PlayerPrefs.SetInt("Ad_Bo04",str_ProFileData.strPlayerData[0].iWeaponSlot_04);						
		PlayerPrefs.SetInt("Ad_Bo05",str_ProFileData.strPlayerData[0].iWeaponSlot_05);						
		PlayerPrefs.SetInt("Ad_Bo06",str_ProFileData.strPlayerData[0].iWeaponSlot_06);						
		PlayerPrefs.SetInt("Ad_Bo07",str_ProFileData.strPlayerData[0].iWeaponSlot_07);						
		PlayerPrefs.SetInt("Ad_Bo08",str_ProFileData.strPlayerData[0].iWeaponSlot_08);						
		PlayerPrefs.SetInt("Ad_Bo09",str_ProFileData.strPlayerData[0].iWeaponSlot_09);						
		PlayerPrefs.SetInt("Ad_Bo10",str_ProFileData.strPlayerData[0].iWeaponSlot_10);						
		PlayerPrefs.SetInt("Ad_Bo11",str_ProFileData.strPlayerData[0].iWeaponSlot_11);						
		PlayerPrefs.SetInt("Ad_Bo12",str_ProFileData.strPlayerData[0].iWeaponSlot_12);						
		PlayerPrefs.SetInt("Ad_Bo13",str_ProFileData.strPlayerData[0].iWeaponSlot_13);						
		PlayerPrefs.SetInt("Ad_Bo14",str_ProFileData.strPlayerData[0].iWeaponSlot_14);						
		PlayerPrefs.SetInt("Ad_Bo15",str_ProFileData.strPlayerData[0].iWeaponSlot_15);						
		PlayerPrefs.SetInt("Ad_Bo16",str_ProFileData.strPlayerData[0].iWeaponSlot_16);						
		PlayerPrefs.SetInt("Ad_Bo17",str_ProFileData.strPlayerData[0].iWeaponSlot_17);						
		PlayerPrefs.SetInt("Ad_Bo18",str_ProFileData.strPlayerData[0].iWeaponSlot_18);						
		PlayerPrefs.SetInt("Ad_Bo19",str_ProFileData.strPlayerData[0].iWeaponSlot_19);						
		PlayerPrefs.SetInt("Ad_UnloLe_00",str_ProFileData.strPlayerData[0].iAmmo_00);						
		PlayerPrefs.SetInt("Ad_UnloLe_01",str_ProFileData.strPlayerData[0].iAmmo_01);						
		PlayerPrefs.SetInt("Ad_UnloLe_02",str_ProFileData.strPlayerData[0].iAmmo_02);						
		PlayerPrefs.SetInt("Ad_UnloLe_03",str_ProFileData.strPlayerData[0].iAmmo_03);						
		PlayerPrefs.SetInt("Ad_UnloLe_04",str_ProFileData.strPlayerData[0].iAmmo_04);						
		PlayerPrefs.SetInt("Ad_UnloLe_05",str_ProFileData.strPlayerData[0].iAmmo_05);						
		PlayerPrefs.SetInt("Ad_UnloLe_06",str_ProFileData.strPlayerData[0].iAmmo_06);						
		PlayerPrefs.SetInt("Ad_UnloLe_07",str_ProFileData.strPlayerData[0].iAmmo_07);						
		PlayerPrefs.SetInt("Ad_UnloLe_08",str_ProFileData.strPlayerData[0].iAmmo_08);						
		PlayerPrefs.SetInt("Ad_UnloLe_09",str_ProFileData.strPlayerData[0].iAmmo_09);						
		PlayerPrefs.SetInt("Ad_UnloLe_10",str_ProFileData.strPlayerData[0].iAmmo_10);						
		PlayerPrefs.SetInt("Ad_UnloLe_11",str_ProFileData.strPlayerData[0].iAmmo_11);						
		PlayerPrefs.SetInt("Ad_UnloLe_12",str_ProFileData.strPlayerData[0].iAmmo_12);						
		PlayerPrefs.SetInt("Ad_UnloLe_13",str_ProFileData.strPlayerData[0].iAmmo_13);						
		PlayerPrefs.SetInt("Ad_UnloLe_14",str_ProFileData.strPlayerData[0].iAmmo_14);						
		PlayerPrefs.SetInt("Ad_UnloLe_15",str_ProFileData.strPlayerData[0].iAmmo_15);						
		PlayerPrefs.SetInt("Ad_UnloLe_16",str_ProFileData.strPlayerData[0].iAmmo_16);						
		PlayerPrefs.SetInt("Ad_UnloLe_17",str_ProFileData.strPlayerData[0].iAmmo_17);						
		PlayerPrefs.SetInt("Ad_UnloLe_18",str_ProFileData.strPlayerData[0].iAmmo_18);						
		PlayerPrefs.SetInt("Ad_UnloLe_19",str_ProFileData.strPlayerData[0].iAmmo_19);						
		PlayerPrefs.SetInt("Ad_Helpful_01",str_ProFileData.strPlayerData[0].iShowHelpful_01);				
		PlayerPrefs.SetInt("Ad_Helpful_02",str_ProFileData.strPlayerData[0].iShowHelpful_02);				
		PlayerPrefs.SetInt("Ad_Helpful_03",str_ProFileData.strPlayerData[0].iShowHelpful_03);				
		PlayerPrefs.SetInt("Ad_Helpful_04",str_ProFileData.strPlayerData[0].iShowHelpful_04);				
		PlayerPrefs.SetInt("Ad_Helpful_05",str_ProFileData.strPlayerData[0].iShowHelpful_05);				
		PlayerPrefs.SetInt("Ad_Helpful_06",str_ProFileData.strPlayerData[0].iShowHelpful_06);				
		PlayerPrefs.SetInt("Ad_Helpful_07",str_ProFileData.strPlayerData[0].iShowHelpful_07);				
		PlayerPrefs.SetInt("Ad_Helpful_08",str_ProFileData.strPlayerData[0].iShowHelpful_08);				
		PlayerPrefs.SetInt("Ad_Helpful_09",str_ProFileData.strPlayerData[0].iShowHelpful_09);				
		PlayerPrefs.SetInt("Ad_Helpful_10",str_ProFileData.strPlayerData[0].iShowHelpful_10);						


		// Writes the pending keys to disk now instead of leaving them until the engine quits
		// normally.
		PlayerPrefs.Save();
	}
		

	/// <summary>
	/// Reads the binary file field by field in exactly the order Ios_SaveProFile writes it. The
	/// format has no field tags, version or count, so inserting, removing or retyping a field on
	/// one side shifts every later read. With no file, it creates the folder and writes the
	/// defaults instead.
	/// </summary>
	public static void Ios_LoadProFile()
	{
		if (File.Exists(sCurentPat))//if exists the file we load date to curent player
		{
			// FileMode.Open requires an existing file; the Exists check above sends the first-run
			// case to the else branch.
			using BinaryReader br = new BinaryReader(File.Open(sCurentPat,FileMode.Open));
			try
			{
		
			// The header is eight 4-byte ints followed by seven 8-byte doubles, 88 bytes in all,
			// before the first slot.
			str_ProFileData.iUseCurentProfile			=br.ReadInt32();
			str_ProFileData.iCurentPlayer				=br.ReadInt32();	
			str_ProFileData.OPTONS_iAntiAliasing		=br.ReadInt32();	
			str_ProFileData.OPTONS_iFullScren			=br.ReadInt32();	
			str_ProFileData.OPTONS_Reserv_01			=br.ReadInt32();	
			str_ProFileData.OPTONS_Reserv_02			=br.ReadInt32();	
			str_ProFileData.OPTONS_Reserv_03			=br.ReadInt32();	
			str_ProFileData.OPTONS_Reserv_04			=br.ReadInt32();	
			str_ProFileData.OPTONS_dSoundVol			=br.ReadDouble();	
			str_ProFileData.OPTONS_dMusicVol			=br.ReadDouble();	
			str_ProFileData.OPTONS_dSFXVol				=br.ReadDouble();	
			str_ProFileData.OPTONS_Sensitivity			=br.ReadDouble();	
			str_ProFileData.OPTONS_Rezerv_02			=br.ReadDouble();	
			str_ProFileData.OPTONS_Rezerv_03			=br.ReadDouble();	
			str_ProFileData.OPTONS_Rezerv_04			=br.ReadDouble();	
														
			// A file cut short makes a read throw EndOfStreamException partway through; the fields
			// read before it keep their loaded values and the rest keep the defaults.
			for (int i=0;i< NUM_SAVE_BLOOKS;i++)
			{
				// Strings are read as BinaryWriter wrote them: a 7-bit encoded length, then UTF-8
				// bytes. A default slot takes 9 + 14*4 + 8 + 50*4 = 273 bytes, so a default file
				// is 88 + 8*273 = 2272 bytes.
				str_ProFileData.strPlayerData[i].sPlayerName			=br.ReadString();
				str_ProFileData.strPlayerData[i].iUseCurentSlot			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iGameFail				=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iDifficult				=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iTopScores				=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iCurentLevel			=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iScoress				=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iCompliteLevel			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iCurentWeapon			=br.ReadInt32();		
				str_ProFileData.strPlayerData[i].iShowHelp				=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iUpdateHut				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iCurentLife			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].i_FerstStart			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].i_Armour				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iGameWiner				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].fTimeTotal				=br.ReadDouble();
				str_ProFileData.strPlayerData[i].iWeaponSlot_00			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iWeaponSlot_01			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iWeaponSlot_02			=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iWeaponSlot_03			=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iWeaponSlot_04			=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iWeaponSlot_05			=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iWeaponSlot_06			=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iWeaponSlot_07			=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iWeaponSlot_08			=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iWeaponSlot_09			=br.ReadInt32();			
				str_ProFileData.strPlayerData[i].iWeaponSlot_10			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iWeaponSlot_11			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iWeaponSlot_12			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iWeaponSlot_13			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iWeaponSlot_14			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iWeaponSlot_15			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iWeaponSlot_16			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iWeaponSlot_17			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iWeaponSlot_18			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iWeaponSlot_19			=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_00				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_01				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_02				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_03				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_04				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_05				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_06				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_07				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_08				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_09				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_10				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_11				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_12				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_13				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_14				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_15				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_16				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_17				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_18				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iAmmo_19				=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iShowHelpful_01		=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iShowHelpful_02		=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iShowHelpful_03		=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iShowHelpful_04		=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iShowHelpful_05		=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iShowHelpful_06		=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iShowHelpful_07		=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iShowHelpful_08		=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iShowHelpful_09		=br.ReadInt32();
				str_ProFileData.strPlayerData[i].iShowHelpful_10		=br.ReadInt32();				
			}			
			}
			catch (EndOfStreamException)
			{
				// The next save writes the whole record again.
			}
			// Copies the current slot while the reader is still open; the order relative to Close
			// does not matter, since the copy only touches memory.
			LoadCurentPlayer();
			br.Close();
		
		} else {				// if we dont have the file we create it and save standart data			
			
			// The folder must exist before Ios_SaveProFile runs, because its File.Open creates the
			// file but not missing directories.
			if(!Directory.Exists(sCurentDirectory))
				Directory.CreateDirectory(sCurentDirectory);
	
			// Writes the constructor defaults so the next run finds a file; the copy below then
			// takes the current slot from those defaults.
			SaveProFile();
			LoadCurentPlayer();
		}
	}

	// save in file to player curent profile
	public static void SaveProFile()
	{
		// Same dispatch as LoadProFile: 0 writes the whole file, 1 writes the options and slot 0
		// to PlayerPrefs, and other values do nothing. It saves str_ProFileData only, so edits
		// made to str_PlayerData need SaveCurentPlayer first.
		if(iCurenSaveSistem==0)					
			Ios_SaveProFile();
			
		if(iCurenSaveSistem==1)					
			PleyrPref_SaveProFile();	
	}
	
	/// <summary>
	/// Serializes the whole record in a fixed order that Ios_LoadProFile mirrors read for read; any
	/// field change here must be matched there.
	/// </summary>
	public static void Ios_SaveProFile()
	{
		
			// FileMode.Create replaces an existing file, so each save rewrites all eight slots,
			// not only the current one.
			using BinaryWriter bw = new BinaryWriter(File.Open(sCurentPat,FileMode.Create));
			bw.Write(str_ProFileData.iUseCurentProfile);			
			bw.Write(str_ProFileData.iCurentPlayer);			
			bw.Write(str_ProFileData.OPTONS_iAntiAliasing);			
			bw.Write(str_ProFileData.OPTONS_iFullScren);			
			bw.Write(str_ProFileData.OPTONS_Reserv_01);			
			bw.Write(str_ProFileData.OPTONS_Reserv_02);			
			bw.Write(str_ProFileData.OPTONS_Reserv_03);			
			bw.Write(str_ProFileData.OPTONS_Reserv_04);			
			// Volumes and the reserve option values are written as full 8-byte doubles, so this
			// path keeps them exact, unlike PlayerPrefs.
			bw.Write(str_ProFileData.OPTONS_dSoundVol);			
			bw.Write(str_ProFileData.OPTONS_dMusicVol);			
			bw.Write(str_ProFileData.OPTONS_dSFXVol);			
			bw.Write(str_ProFileData.OPTONS_Sensitivity);			
			bw.Write(str_ProFileData.OPTONS_Rezerv_02);			
			bw.Write(str_ProFileData.OPTONS_Rezerv_03);			
			bw.Write(str_ProFileData.OPTONS_Rezerv_04);			
			
			for (int i=0;i< NUM_SAVE_BLOOKS;i++)
			{
				// Each name is written with a length prefix, so names of any length round-trip;
				// "Player_0" takes 9 bytes.
				bw.Write(str_ProFileData.strPlayerData[i].sPlayerName);			
				bw.Write(str_ProFileData.strPlayerData[i].iUseCurentSlot);			
				bw.Write(str_ProFileData.strPlayerData[i].iGameFail);			
				bw.Write(str_ProFileData.strPlayerData[i].iDifficult);			
				bw.Write(str_ProFileData.strPlayerData[i].iTopScores);			
				bw.Write(str_ProFileData.strPlayerData[i].iCurentLevel);			
				bw.Write(str_ProFileData.strPlayerData[i].iScoress);			
				bw.Write(str_ProFileData.strPlayerData[i].iCompliteLevel);			
				bw.Write(str_ProFileData.strPlayerData[i].iCurentWeapon);			
				bw.Write(str_ProFileData.strPlayerData[i].iShowHelp);		
				bw.Write(str_ProFileData.strPlayerData[i].iUpdateHut);			
				bw.Write(str_ProFileData.strPlayerData[i].iCurentLife);			
				bw.Write(str_ProFileData.strPlayerData[i].i_FerstStart);			
				bw.Write(str_ProFileData.strPlayerData[i].i_Armour);			
				bw.Write(str_ProFileData.strPlayerData[i].iGameWiner);			
				bw.Write(str_ProFileData.strPlayerData[i].fTimeTotal);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_00);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_01);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_02);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_03);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_04);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_05);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_06);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_07);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_08);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_09);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_10);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_11);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_12);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_13);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_14);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_15);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_16);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_17);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_18);			
				bw.Write(str_ProFileData.strPlayerData[i].iWeaponSlot_19);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_00);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_01);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_02);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_03);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_04);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_05);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_06);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_07);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_08);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_09);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_10);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_11);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_12);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_13);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_14);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_15);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_16);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_17);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_18);			
				bw.Write(str_ProFileData.strPlayerData[i].iAmmo_19);						
				bw.Write(str_ProFileData.strPlayerData[i].iShowHelpful_01);			
				bw.Write(str_ProFileData.strPlayerData[i].iShowHelpful_02);			
				bw.Write(str_ProFileData.strPlayerData[i].iShowHelpful_03);			
				bw.Write(str_ProFileData.strPlayerData[i].iShowHelpful_04);			
				bw.Write(str_ProFileData.strPlayerData[i].iShowHelpful_05);			
				bw.Write(str_ProFileData.strPlayerData[i].iShowHelpful_06);			
				bw.Write(str_ProFileData.strPlayerData[i].iShowHelpful_07);			
				bw.Write(str_ProFileData.strPlayerData[i].iShowHelpful_08);			
				bw.Write(str_ProFileData.strPlayerData[i].iShowHelpful_09);			
				bw.Write(str_ProFileData.strPlayerData[i].iShowHelpful_10);						
			}
			// Close flushes the buffered bytes and releases the file; until then the file on disk
			// may be shorter than the record.
			bw.Close();
		
		
		
	}


// save in file to player curent profile
	public static void SaveCurentPlayer()
	{
		// Copies the working slot back into the array at iCurentPlayer, in memory only;
		// SaveProFile must follow to store it. To switch players, call this before changing
		// iCurentPlayer and LoadCurentPlayer after; otherwise the edits land in the new slot.
		str_ProFileData.strPlayerData[str_ProFileData.iCurentPlayer]=str_PlayerData;
	}
	
	// load from profile to current player
	public static void LoadCurentPlayer()
	{
		// Copies slot iCurentPlayer out as a whole value, so later edits to str_PlayerData leave
		// the array alone until SaveCurentPlayer. Both load paths call this last, so the working
		// copy matches what was read.
		str_PlayerData=str_ProFileData.strPlayerData[str_ProFileData.iCurentPlayer];
		
	}
	
	
	private static void SetResetPlayerData()
	{
		// The constructor calls this before LoadProFile, while slot 0 still holds defaults;
		// calling it after a load would capture slot 0's saved progress instead.
		str_ResetPlayerData=str_ProFileData.strPlayerData[0];
	}
	
	public static void ResetProFile()
	{
		// Overwrites the current slot in memory with the slot-0 defaults, so resetting slot 5 also
		// renames it "Player_0". str_PlayerData is not touched: LoadCurentPlayer must follow to
		// see the reset, and SaveProFile to keep it. A SaveCurentPlayer in between would put the
		// old working copy back and undo the reset.
		str_ProFileData.strPlayerData[str_ProFileData.iCurentPlayer]=str_ResetPlayerData;
	}

}

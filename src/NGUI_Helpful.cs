/*
 * Shows a one-time tip. SetHelpful checks and sets the matching iShowHelpful flag in the current
 * player's data and, only the first time, instantiates that tip's prefab under m_HelpfulParent. It
 * returns 1 when a tip was created, so GameBarManager opens the panel and pauses.
 */
using UnityEngine;

public class NGUI_Helpful : MonoBehaviour 
{
	public GameObject m_CurentHelpful = null;
	public GameObject m_HelpfulParent;
	public GameObject[] m_HelpfulPrefab;
	public enum_Helpful en_Helpful;
	
	public int SetHelpful() {
		// Any previous tip object is destroyed first, so at most one tip instance exists, even
		// when this call shows nothing.
		if (m_CurentHelpful != null) {
			Destroy(m_CurentHelpful);
		}
		m_CurentHelpful = null;
		int iCurent;

		iCurent = (int)en_Helpful;
		int rezult = 0;
		// The enum value selects one of ten flags. For example, value 2 with iShowHelpful_03 at 0
		// returns 1 and sets the flag to 1, so the next call returns 0. Values outside 0 to 9
		// always return 0.
		switch (iCurent) {
			case 0:
				if (ProFile.str_PlayerData.iShowHelpful_01 == 0) {
					rezult = 1;
					ProFile.str_PlayerData.iShowHelpful_01 = 1;
				}
				break;
			case 1:
				if (ProFile.str_PlayerData.iShowHelpful_02 == 0) {
					rezult = 1;
					ProFile.str_PlayerData.iShowHelpful_02 = 1;
				}
				break;
			case 2:
				if (ProFile.str_PlayerData.iShowHelpful_03 == 0) {
					rezult = 1;
					ProFile.str_PlayerData.iShowHelpful_03 = 1;
				}
				break;
			case 3:
				if (ProFile.str_PlayerData.iShowHelpful_04 == 0) {
					rezult = 1;
					ProFile.str_PlayerData.iShowHelpful_04 = 1;
				}
				break;
			case 4:
				if (ProFile.str_PlayerData.iShowHelpful_05 == 0) {
					rezult = 1;
					ProFile.str_PlayerData.iShowHelpful_05 = 1;
				}
				break;
			case 5:
				if (ProFile.str_PlayerData.iShowHelpful_06 == 0) {
					rezult = 1;
					ProFile.str_PlayerData.iShowHelpful_06 = 1;
				}
				break;
			case 6:
				if (ProFile.str_PlayerData.iShowHelpful_07 == 0) {
					rezult = 1;
					ProFile.str_PlayerData.iShowHelpful_07 = 1;
				}
				break;
			case 7:
				if (ProFile.str_PlayerData.iShowHelpful_08 == 0) {
					rezult = 1;
					ProFile.str_PlayerData.iShowHelpful_08 = 1;
				}
				break;
			case 8:
				if (ProFile.str_PlayerData.iShowHelpful_09 == 0) {
					rezult = 1;
					ProFile.str_PlayerData.iShowHelpful_09 = 1;
				}
				break;
			case 9:
				if (ProFile.str_PlayerData.iShowHelpful_10 == 0) {
					rezult = 1;
					ProFile.str_PlayerData.iShowHelpful_10 = 1;
				}
				break;
		}
		if (rezult == 1) {
			m_CurentHelpful = Instantiate(m_HelpfulPrefab[iCurent], m_HelpfulParent.transform.position, Quaternion.identity, m_HelpfulParent.transform);
		}
		return rezult;
	}	
}

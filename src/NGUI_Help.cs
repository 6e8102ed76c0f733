/*
 * Pages through a help panel, showing one entry of PageList at a time and hiding the previous or
 * next button on the first or last page.
 */
using UnityEngine;

/// <summary>
/// Simple MonoBehaviour script that manages a list of GameObjects.
/// </summary>

public class NGUI_Help : MonoBehaviour
{
	public GameObject[] PageList;
	public int iNumPageList;
	public int iCurentPage;
	public int iNextPage;
	public GameObject[] mButtons;
	
	void Start()
	{
		if (PageList != null) {
			iNumPageList = PageList.Length;
			iCurentPage = 1;
		}
		UpdateList();
	}

	void OnEnable()
	{
		if (PageList != null) {
			// iCurentPage is set to 1 while iNextPage is 0, so the mismatch makes UpdateList
			// switch back to page 0.
			iCurentPage = 1;
			iNextPage = 0;
		}
		UpdateList();
	}
	void UpdateList()
	{
		if (iNumPageList != 0) {
			// Pages are only rebuilt when the target differs from the shown page.
			if (iCurentPage != iNextPage) {
				iCurentPage = iNextPage;
				for (int i = 0; i < iNumPageList; i++) {
					if (i == iCurentPage) {
						PageList[i].SetActive(true);
					} else {
						PageList[i].SetActive(false);
					}
				}
			}
		}
		if (iCurentPage == 0) {
			mButtons[0].SetActive(false);
		} else {
			mButtons[0].SetActive(true);
		}
		if (iCurentPage == iNumPageList -1) {
			mButtons[1].SetActive(false);
		} else {
			mButtons[1].SetActive(true);
		}
	}
	public void SetPage(int iDirect) {
		// iDirect == 1 =>> NEXT;
		// iDirect == 0 =>> PREV;

		int iLastPage = 0;
		if (iDirect > 0) {
			iNextPage ++;
			// Next stops at the last index and previous at 0; with 3 pages, iNextPage stays within
			// 0 to 2.
			iLastPage = iNumPageList - 1;
			if (iNextPage > iLastPage) {
				iNextPage = iLastPage;
			}
		} else {
			iNextPage --;
			if (iNextPage < 0) {
				iNextPage = 0;
			}
		}
		UpdateList();
	}
}

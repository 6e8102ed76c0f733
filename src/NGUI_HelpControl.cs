/*
 * Forwards a click to NGUI_Help.SetPage; iListDirect above zero pages forward, and anything else
 * pages back.
 */
using UnityEngine;

/// <summary>
/// Simple MonoBehaviour script that acts as the functionality for [>] AND [<] 
/// button for Help Panel.
/// </summary>

public class NGUI_HelpControl : MonoBehaviour
{
	public NGUI_Help m_NGUI_Help;
	public int iListDirect;
	
	void OnClick()
	{
		if (m_NGUI_Help != null) {
			m_NGUI_Help.SetPage(iListDirect);
		}
	}
}

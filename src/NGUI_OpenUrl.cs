/*
 * Opens sUrlAdress with Application.OpenURL when the attached label is clicked.
 */
using UnityEngine;

public class NGUI_OpenUrl : MonoBehaviour
{
    public string sUrlAdress;
    /// <summary>
    /// нажатие на url лейбл
    /// </summary>
    void OnClick()
    {
        Application.OpenURL(sUrlAdress);
    }
}

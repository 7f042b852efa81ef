using UnityEngine;

public class ConstructionPanelUI : MonoBehaviour
{
    public bool isDisplayed;

    public void InitializePanel()
    {
    }

    // What this tab lists is not part of these scripts.
    public void LoadPanel()
    {
    }

    /// <summary>
    /// Update only reloads, so refresh and load show the same.
    /// </summary>
    public void UpdatePanel()
    {
        LoadPanel();
    }
}

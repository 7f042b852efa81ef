/*
 * Links the top panel to its status bar; GameScene sets it.
 */
using UnityEngine;

public class TopPanelUI : MonoBehaviour
{
    public StatusBarUI statusBar;
}

/*
 * A component holding one public flag and no behavior.
 */
using UnityEngine;

public class ManagementPanelUI : MonoBehaviour
{
    public bool initialLoadPerformed;
}

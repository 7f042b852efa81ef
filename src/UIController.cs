/*
 * Awake publishes Instance and initializes the operations panel below it, finding it even while it
 * is inactive.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
    public static UIController Instance;

    public TopPanelUI topPanel;

    void Awake()
    {
        Instance = this;
        GetComponentInChildren<OperationsPanelUI>(true).InitializePanel();
    }
}

/*
 * SetGAOverlayImage shows or hides the overlay by enabling its Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusBarUI : MonoBehaviour
{
    public Image gaOverlayImage;

    public void SetGAOverlayImage(bool status)
    {
        gaOverlayImage.enabled = status;
    }
}

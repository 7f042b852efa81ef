/*
 * Serves as a shared bank of inspector-assigned sprites and colors for drawing people, both as
 * top-down figures and as composed photo portraits, plus the speech bubble icons they show. Other
 * code reads the arrays directly; the only logic here is GetSpeechIcon, which turns an icon type
 * into one of the bubble sprites.
 */
using UnityEngine;

public class DataPlaceholderPerson : Singleton<DataPlaceholderPerson>
{
    public GameObject personPhotoContainer;

    [Header("Generic Person Attributes")]
    public Color[] personSkinColor;
    public Color[] personShirtColors;

    [Header("Person 2D Sprites & Colors")]
    public Sprite[] hairStyles;
    public Color[] hairColors;
    public Sprite[] headTypes;
    public Sprite[] personTopDownClothesColorable;
    public Sprite[] personTopDownClothesNonColorable;
    public Color[] personColorsForNonColorable;
    public Color[] personPantsColors;
    public Sprite[] rampEmployeeClothes;
    public Color[] rampEmployeeColors;
    public Sprite[] rampEmployeeHeadWear;
    public Sprite[] airportStaffEmployeeClothes;
    public Sprite[] securityEmployeeClothes;
    public Sprite[] personShoes;

    [Header("Person Photo Sprites")]
    public Sprite[] personPhotoFacesFemale;
    public Sprite[] personPhotoFacesMale;
    public Sprite[] personPhotoHairsFemale;
    public Sprite[] personPhotoHairsMale;
    public Sprite[] personPhotoNoses;
    public Sprite[] personPhotoMouthsFemale;
    public Sprite[] personPhotoMouthsMale;
    public Sprite[] personPhotoEyes;
    public Sprite[] personPhotoClothesNonColorableFemale;
    public Sprite[] personPhotoClothesNonColorableMale;
    public Sprite[] personPhotoClothesColorable;

    [Header("Other Person Sprites")]
    public Sprite speechBubbleIconTime;
    public Sprite speechBubbleIconBathroom;
    public Sprite speechBubbleIconRestaurant;
    public Sprite speechBubbleIconResting;
    public Sprite speechBubbleIconShopping;
    public Sprite speechBubbleIconDeparture;
    public Sprite speechBubbleIconBaggage;
    public Sprite speechBubbleIconConfused;
    public Sprite speechBubbleIconSecurity;
    public Sprite speechBubbleIconSecurityExit;

    /// <summary>
    /// Each listed icon type returns its field exactly as assigned in the inspector, so an
    /// unassigned slot yields null rather than a fallback sprite.
    /// </summary>
    public Sprite GetSpeechIcon(Enums.IconType iconType)
    {
        switch (iconType)
        {
            case Enums.IconType.TimeIcon:
                return speechBubbleIconTime;
            case Enums.IconType.BathroomIcon:
                return speechBubbleIconBathroom;
            case Enums.IconType.RestaurantIcon:
                return speechBubbleIconRestaurant;
            case Enums.IconType.RestingIcon:
                return speechBubbleIconResting;
            case Enums.IconType.ShoppingIcon:
                return speechBubbleIconShopping;
            case Enums.IconType.DepartureIcon:
                return speechBubbleIconDeparture;
            case Enums.IconType.SecurityIcon:
                return speechBubbleIconSecurity;
            case Enums.IconType.BaggageIcon:
                return speechBubbleIconBaggage;
            case Enums.IconType.Confused:
                return speechBubbleIconConfused;
            case Enums.IconType.SecurityExitIcon:
                return speechBubbleIconSecurityExit;
            // Any icon type not matched above falls back to the confused icon, the same sprite
            // that Confused returns explicitly.
            default:
                return speechBubbleIconConfused;
        }
    }
}

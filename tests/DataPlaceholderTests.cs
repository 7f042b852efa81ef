/*
 * Checks three lookup methods that turn an enum value into a sprite. Each test adds the component,
 * takes it back through its static Instance, fills its sprite fields with named Sprites and
 * compares what each enum value returns. Distinct names make a wrong mapping show up in the
 * failure message.
 */
using Enums;
using UnityEngine;
using Xunit;

public class DataPlaceholderTests
{
    [Fact]
    public void GetSpeechIconGivesEachIconTypesSprite()
    {
        new GameObject("DataPlaceholderPerson").AddComponent<DataPlaceholderPerson>();
        DataPlaceholderPerson person = Singleton<DataPlaceholderPerson>.Instance;
        string[] fields =
        {
            "speechBubbleIconTime", "speechBubbleIconBathroom", "speechBubbleIconRestaurant", "speechBubbleIconResting",
            "speechBubbleIconShopping", "speechBubbleIconDeparture", "speechBubbleIconSecurity", "speechBubbleIconBaggage",
            "speechBubbleIconConfused", "speechBubbleIconSecurityExit"
        };
        foreach (string field in fields)
        {
            // Fields are found by name through reflection, so a renamed public field makes
            // GetField return null and the test fail.
            typeof(DataPlaceholderPerson).GetField(field).SetValue(person, new Sprite { name = field });
        }

        // Relies on IconType's declared order matching the field list: i = 8 is Confused and
        // expects speechBubbleIconConfused.
        for (int i = 0; i < fields.Length; i++)
        {
            Assert.Equal(fields[i], person.GetSpeechIcon((IconType)i).name);
        }
    }

    [Fact]
    public void GetHoldingPointTypeGivesGrassOrAsphalt()
    {
        new GameObject("DataPlaceholderStructures").AddComponent<DataPlaceholderStructures>();
        DataPlaceholderStructures structures = DataPlaceholderStructures.Instance;
        structures.holdingPointGrass = new Sprite { name = "grass" };
        structures.holdingPointAsphalt = new Sprite { name = "asphalt" };

        Assert.Same(structures.holdingPointGrass, structures.GetHoldingPointType(FoundationType.Grass));
        Assert.Same(structures.holdingPointAsphalt, structures.GetHoldingPointType(FoundationType.Asphalt));
    }

    [Fact]
    public void GetStarsByBusinessClassGivesOneToFiveStars()
    {
        new GameObject("DataPlaceholderUI").AddComponent<DataPlaceholderUI>();
        DataPlaceholderUI ui = DataPlaceholderUI.Instance;
        ui.stars = new Sprite[5];
        for (int i = 0; i < 5; i++)
        {
            ui.stars[i] = new Sprite { name = (i + 1) + " stars" };
        }

        BusinessClass[] classes = { BusinessClass.Cheap, BusinessClass.Small, BusinessClass.Medium, BusinessClass.Large, BusinessClass.Exclusive };
        for (int i = 0; i < 5; i++)
        {
            // Assert.Same checks identity: Cheap must give stars[0] and Exclusive stars[4], the
            // very sprites in the array.
            Assert.Same(ui.stars[i], ui.GetStarsByBusinessClass(classes[i]));
        }
    }
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests : GameTest
{
    /// <summary>
    /// Creates the comic object inactive and points a ComixShower at it. The music is playing
    /// before the single frame, so the test can see whether the comic stopped it.
    /// </summary>
    ComixScript Comix(AudioSource music)
    {
        var comixGo = new GameObject("Comix", typeof(Image), typeof(Text), typeof(ComixScript));
        comixGo.SetActive(false);
        var comix = comixGo.GetComponent<ComixScript>();
        comix.comixImage = comixGo.GetComponent<Image>();
        comix.comixText = comixGo.GetComponent<Text>();
        comix.comixSprites = new[] { new Sprite(), new Sprite() };
        comix.comixTexts = new[] { "comix_1", "comix_2" };
        comix.back = new GameObject("Back");
        comix.back.SetActive(false);
        new GameObject("ComixShower", typeof(ComixShower)).GetComponent<ComixShower>().comix = comixGo;
        music.Play();
        Run(0.1f);
        return comix;
    }

    [Fact]
    public void ComixShowsPanelsOnClicksThenEndsAndIsNotShownAgain()
    {
        // Clears the saved "ComisShown" flag, so the comic counts as never shown.
        PlayerPrefs.DeleteAll();
        var music = new GameObject("MMusic", typeof(AudioSource)).GetComponent<AudioSource>();
        var comix = Comix(music);
        Assert.False(music.isPlaying);
        Assert.Equal(0, Time.timeScale);
        Assert.Same(comix.comixSprites[0], comix.comixImage.sprite);
        // The text must be the localized value for the first key, not the raw key.
        Assert.Equal(XLocalization.Get("comix_1"), comix.comixText.text);
        Assert.NotEqual("comix_1", comix.comixText.text);
        comix.ShowComix();
        Assert.True(comix.back.activeSelf);

        Host.Press(0);
        Run(0.1f);
        Assert.Same(comix.comixSprites[1], comix.comixImage.sprite);
        Host.Press(0);
        Run(0.1f);
        // The second press on the last panel destroys the comic, restores the time scale to 1,
        // resumes the music and saves the flag as 1.
        Assert.False(comix);
        Assert.Equal(1, Time.timeScale);
        Assert.True(music.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("ComisShown", 0));

        // The saved flag survives Host.Reset, so a second comic is destroyed at once and time is
        // never stopped.
        Host.Reset();
        comix = Comix(new GameObject("MMusic", typeof(AudioSource)).GetComponent<AudioSource>());
        Assert.False(comix);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// One frame lets the item check the player's money against its price before the test clicks.
    /// </summary>
    ShopBuyKnife Shop(string tovarName, int price)
    {
        var shop = new GameObject(tovarName, typeof(Image), typeof(Button), typeof(ShopBuyKnife)).GetComponent<ShopBuyKnife>();
        shop.tovarName = tovarName;
        shop.price = price;
        Run(0.1f);
        return shop;
    }

    /// <summary>
    /// Invokes the listeners directly, whether or not the Button is enabled. The script itself must
    /// therefore refuse a repeated or unaffordable purchase.
    /// </summary>
    static void Click(ShopBuyKnife shop) { shop.GetComponent<Button>().onClick.Invoke(); }

    [Fact]
    public void ShopSellsAWeaponOnceAndOnlyForEnoughMoney()
    {
        var bought = new List<int>();
        var weapons = new GameObject("Weapons", typeof(OnBuySomeWeapons)).GetComponent<OnBuySomeWeapons>();
        // Records the knife count each time the weapons event fires, so bought shows both the
        // number of events and what they saw.
        weapons.unityActionBuySomeWeapon.AddListener(() => bought.Add(player.InventarKnife));
        player.Money = 150;
        var knife = Shop("knife", 100);
        Assert.True(knife.GetComponent<Image>().enabled);
        Click(knife);
        // 150 - 100 = 50. The item then greys out because the knife is owned.
        Assert.Equal(50, player.Money);
        Assert.Equal(1, player.InventarKnife);
        Assert.False(knife.GetComponent<Image>().enabled);
        Assert.Equal(new[] { 1 }, bought);

        player.Money = 500;
        Click(knife);
        // Deactivating and reactivating runs the item's disable and enable handlers, which must
        // leave the button disabled because the knife is already owned.
        knife.gameObject.SetActive(false);
        knife.gameObject.SetActive(true);
        Assert.Equal(500, player.Money);
        Assert.False(knife.GetComponent<Button>().enabled);

        player.Money = 99;
        var gun = Shop("gun", 100);
        // 99 is below the price of 100, so the item is greyed out from the first frame, and the
        // click changes nothing.
        Assert.False(gun.GetComponent<Image>().enabled);
        Click(gun);
        Assert.Equal(99, player.Money);
        Assert.Equal(0, player.InventarDEgal);
        Assert.Single(bought);
    }

    [Fact]
    public void ShopKeepsConsumablesOnSaleAndRefillsArmor()
    {
        player.Money = 25;
        var ammo = Shop("ammo_gun_10", 10);
        // 25 covers two purchases at 10 each, leaving 5. After the first purchase 15 remains, so
        // the item stays on sale.
        Click(ammo);
        Assert.True(ammo.GetComponent<Image>().enabled);
        Click(ammo);
        Assert.Equal(20, player.InventarPatronsPistol);
        // 5 is below 10, so the item greys out after the second purchase.
        Assert.False(ammo.GetComponent<Image>().enabled);

        player.Money = 100;
        player.InventarArmor = 40;
        var armor = Shop("ammo_armor", 50);
        Click(armor);
        Assert.Equal(100, player.InventarArmor);
        Assert.Equal(50, player.Money);
        armor.gameObject.SetActive(false);
        armor.gameObject.SetActive(true);
        // The money left, 50, still covers the price of 50, yet after re-enabling the button is
        // disabled once armor is at 100.
        Assert.False(armor.GetComponent<Button>().enabled);
    }

    [Fact]
    public void MiniMapMarkFollowsItsTargetAroundTheCamera()
    {
        var map = new GameObject("MiniMap", typeof(RectTransform), typeof(MiniMapSpriteController));
        ((RectTransform)map.transform).rect = new Rect(0, 0, 200, 200);
        var image = new GameObject("Image", typeof(RectTransform));
        // A scale of 2 on the map image doubles each world unit on the minimap.
        image.transform.localScale = new Vector3(2, 2, 2);
        map.GetComponent<MiniMapSpriteController>().ImageRect = (RectTransform)image.transform;
        // The player now faces +x, so a target at (10,0,0) lies straight ahead and shows at (0,
        // 10*2) = (0, 20).
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        var target = Make("Target", new Vector3(10, 0, 0), typeof(IndicateObjOnMap));
        Run(0.1f);
        var mark = Object.FindObjectOfType<MiniMapMark>();
        var icon = (RectTransform)mark.transform;
        Assert.Same(map.transform, icon.parent);
        Assert.Equal(0, icon.anchoredPosition.x, 3);
        Assert.Equal(20, icon.anchoredPosition.y, 3);
        // With the player facing +x, this target is 200 units to its right, giving x = 400. That
        // is held to 100, half of the 200-wide map rect.
        target.transform.position = new Vector3(0, 0, -200);
        Run(0.1f);
        Assert.Equal(100, icon.anchoredPosition.x, 3);
        Assert.Equal(0, icon.anchoredPosition.y, 3);

        var img = mark.GetComponent<Image>();
        mark.SetColor(Color.red);
        mark.migaet = true;
        var alphas = new HashSet<float>();
        for (int i = 0; i < 8; i++)
        {
            Run(0.1f);
            alphas.Add(img.color.a);
        }
        // Over eight frames the blinking mark must take exactly the alphas 1 and 0.5.
        Assert.Equal(new HashSet<float> { 1, 0.5f }, alphas);
        // SetColor(Color.red) leaves green at 0 while the blinking changes only alpha.
        Assert.Equal(0, img.color.g);

        target.GetComponent<IndicateObjOnMap>().enabled = false;
        Run(0.1f);
        // Disabling the target's indicator hides the mark's image without destroying it.
        // Destroying the target then removes the mark.
        Assert.False(img.enabled);
        Object.Destroy(target);
        Run(0.1f);
        Assert.False(mark);
    }

    [Fact]
    public void SideWalkToolMarksPiecesTooCloseTogetherAndRemovesTheMarks()
    {
        var tool = new GameObject("Tool", typeof(SideWalkDublicateRemove));
        var remover = tool.GetComponent<SideWalkDublicateRemove>();
        var road = new GameObject("Road").transform;
        remover.parents = new List<Transform> { road };
        remover.exeptionsName = new List<string> { "Lamp" };
        var pieces = new List<Transform>();
        // A and B are about 53.9 apart, B and C about 94.3, and A and C 100. C and Lamp are 10
        // apart, but Lamp is listed as an exception.
        foreach (var (name, x, y) in new[] { ("A", 0f, 0f), ("B", 20f, 50f), ("C", 100f, 0f), ("Lamp", 110f, 0f) })
        {
            pieces.Add(Make(name, new Vector3(x, y, 0), typeof(BoxCollider)).transform);
            pieces[pieces.Count - 1].SetParent(road);
        }
        // Calls the tool's method by name through SendMessage, as a menu action would.
        tool.SendMessage("ShowDuplicates");
        Assert.Equal(1, tool.transform.childCount);
        var sphere = tool.transform.GetChild(0);
        Assert.Equal(pieces[1].position, sphere.position);
        // A single sphere marks the close pair. It sits at the second piece, B, and refers to A on
        // the left and B on the right.
        Assert.Equal(30, sphere.localScale.x);
        Assert.Same(pieces[0], sphere.GetComponent<Refference>().left);
        Assert.Same(pieces[1], sphere.GetComponent<Refference>().right);

        tool.SendMessage("RemoveChilds");
        Assert.Equal(0, tool.transform.childCount);
    }
}

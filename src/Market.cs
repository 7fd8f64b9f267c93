/*
 * Shop screen. Start wires the tab buttons and Back to Listener, which swaps the visible tab panel
 * or leaves the shop. Start also fills five scroll lists through ReList. Each item is cloned from
 * ItemPrefab and named by kind and ID, such as Gun_4 or Armor_2, and ItemListener parses that name
 * to open the matching purchase dialog. Owned marks are set from Player data whenever ReList runs.
 */
using UnityEngine;
using System.Collections;

//商城
public class Market : MonoBehaviour {

	public static Market market;

	public UIPanelManager MenuUIManager;
	public UIPanelManager MarketUIManager;

	//0--手枪 1--步枪 2--狙击枪 3--手雷 4--护甲
	public UIRadioBtn[] TabGroup;

	public UIScrollList PistolList;
	public UIScrollList SMGList;
	public UIScrollList SnipeList;
	public UIScrollList GrenadeList;
	public UIScrollList ArmorList;

	//商品模板: Item_00(按钮) Name(文字) Have(已拥有标记)
	public GameObject ItemPrefab;

	public SpriteText MoneyText;

	public UIButton Back;

	//0--主菜单  1--关卡选择
	public int BackType;

	/// <summary>
	/// Grenade prices and names share indices 0 to 2; the index is also the ID passed to the buy
	/// dialog.
	/// </summary>
	public int[] GrenadeM = {500, 400, 400};
	public string[] GrenadeName = {"高爆手雷", "烟雾弹", "闪光弹"};

	//0-4 护甲(已拥有时维修,价格1/4)  5 防雾面罩  6 护目镜
	public int[] ArmorMoney = {2000, 3500, 5000, 8000, 12000, 3000, 3000};
	public string[] ArmorName = {"防弹背心", "轻型防弹衣", "重型防弹衣", "陶瓷防弹衣", "特战防弹衣", "防雾面罩", "护目镜"};

	public static Market GetMarket()
	{
		if (market == null)
			market = (Market)FindObjectOfType(typeof(Market));
		return market;
	}

	void Start () {
		market = this;
		for (int i = 0; i < TabGroup.Length; i++)
		{
			TabGroup[i].SetValueChangedDelegate(Listener);
		}
		Back.SetValueChangedDelegate(Listener);
		ReList();
	}

	void Listener(IUIObject obj)
	{
		MusicManager.Instance.PlaySpe("按键_响应声效");
		switch (obj.name)
		{
		case "PistolTab":
			MarketUIManager.BringIn("PistolPanel");
			break;
		case "SMGTab":
			MarketUIManager.BringIn("SMGPanel");
			break;
		case "SnipeTab":
			MarketUIManager.BringIn("SnipePanel");
			break;
		case "GrenadeTab":
			MarketUIManager.BringIn("GrenadePanel");
			break;
		case "ArmorTab":
			MarketUIManager.BringIn("ArmorPanel");
			break;
		case "BackBut":
			// Leaving clears the main menu highlight, hides its arrow and re-enables SMGList, then
			// returns to the screen BackType picks. The pointing hint restarts only while the main
			// tutorial is on and the first game is over.
			MainMenu.getMainMenu().DisHighlight();
			MainMenu.getMainMenu().arr.End();
			SMGList.controlIsEnabled = true;
			if (BackType == 0)
				MainMenu.getMainMenu().BrMainMenu();
			else if (BackType == 1)
				SetionSelect.GetSetion().BrSetionMode(SetionSelect.GetSetion().mode);
			if (Player.GetPlayer().isTeachingMain && !Player.GetPlayer().isFirstGame)
				MainMenu.getMainMenu().PointingStar();
			break;
		}
	}

	//商品按下,按它所在商品的名字(Gun_ID, Grenade_i, Armor_i)打开购买框
	void ItemListener(IUIObject obj)
	{
		MusicManager.Instance.PlaySpe("按键_响应声效");
		// The button's parent is the item container, whose name carries the kind and ID.
		Transform item = obj.transform.parent;
		SimpleSprite have = item.Find("Have").GetComponent<SimpleSprite>();
		string[] s = item.name.Split('_');
		// For Gun_7, s is [Gun, 7] and 7 is a gun table ID; for Grenade and Armor, the number is
		// the array index.
		int id = int.Parse(s[1]);
		switch (s[0])
		{
		case "Gun":
			GunInfor gun = (GunInfor)LoadGunInfor.GetAllGun()[id];
			Warning.GetWarning().BrBuyGun(gun.Level, gun.Damage, (int)gun.RateOfFire, gun.Recoil, gun.MC_up, gun.MC_spare_up, gun.Name, gun.Money, gun.ID, have);
			break;
		case "Grenade":
			Warning.GetWarning().BrBuyGrenade(GrenadeName[id], GrenadeM[id], id);
			break;
		case "Armor":
			// Owned body armor (index below 5) costs a quarter, e.g. 8000 becomes 2000; the mask
			// and goggles always cost full price.
			int price = ArmorMoney[id];
			if (id < 5 && Player.GetPlayer().ArmorIsHave[id] == 1)
				price = ArmorMoney[id] / 4;
			Warning.GetWarning().BrBuyArmor(ArmorName[id], price, id, have);
			break;
		}
	}

	public void BrMarket()
	{
		ReMoney();
		MenuUIManager.BringIn("MarketPanel");
	}

	public void ReMoney()
	{
		MoneyText.Text = Player.GetPlayer().Money.ToString();
	}

	public void ReList()
	{
		// Lists are cleared first, so ReList can run again without duplicating items.
		PistolList.ClearList(true);
		SMGList.ClearList(true);
		SnipeList.ClearList(true);
		GrenadeList.ClearList(true);
		ArmorList.ClearList(true);

		AddGuns(PistolList, GUN_TYPE.GUN_TYPE_PISTOL);
		AddGuns(SMGList, GUN_TYPE.GUN_TYPE_RIFLE);
		AddGuns(SnipeList, GUN_TYPE.GUN_TYPE_SNIPE);
		for (int i = 0; i < GrenadeName.Length; i++)
		{
			AddItem(GrenadeList, i, "Grenade_" + i, GrenadeName[i] + "  " + GrenadeM[i] + "金币", false);
		}
		for (int i = 0; i < ArmorName.Length; i++)
		{
			bool isHave;
			// Indices 0 to 4 read ArmorIsHave, 5 reads isLens and 6 reads isGoggle.
			if (i < 5)
				isHave = Player.GetPlayer().ArmorIsHave[i] == 1;
			else if (i == 5)
				isHave = Player.GetPlayer().isLens == 1;
			else
				isHave = Player.GetPlayer().isGoggle == 1;
			AddItem(ArmorList, i, "Armor_" + i, ArmorName[i] + "  " + ArmorMoney[i] + "金币", isHave);
		}
	}

	//商店里的枪(DropLv为1)
	void AddGuns(UIScrollList list, GUN_TYPE type)
	{
		// index counts only the listed guns, so buttons are named Item_00, Item_01 and so on,
		// while the container keeps the gun's table ID.
		int index = 0;
		foreach (GunInfor gun in LoadGunInfor.GetAllGun())
		{
			if (gun.Type == (int)type && gun.DropLv == 1)
			{
				AddItem(list, index, "Gun_" + gun.ID, gun.Name + "  " + gun.Money + "金币", Player.GetPlayer().GunIsHave[gun.ID] == 1);
				index++;
			}
		}
	}

	void AddItem(UIScrollList list, int index, string itemName, string text, bool isHave)
	{
		GameObject item = Instantiate(ItemPrefab) as GameObject;
		item.active = true;
		item.name = itemName;
		Transform but = item.transform.Find("Item_00");
		but.name = "Item_" + index.ToString("00");
		but.GetComponent<UIButton>().SetValueChangedDelegate(ItemListener);
		item.transform.Find("Name").GetComponent<SpriteText>().Text = text;
		// The owned mark is always created but is fully transparent when the item is not owned.
		item.transform.Find("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, isHave ? 1 : 0);
		list.AddItem(item.GetComponent<UIListItemContainer>());
	}
}

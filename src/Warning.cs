/*
 * Warning runs a dialog layer for the shop and for prompts. Each Br method fills a buy, notice or
 * yes/no panel, records what is pending in BuyT, BuyID, YONType and a marker sprite, and then
 * brings the panel in through WarningUIM. Button clicks come back to Listener, which reads that
 * pending state to charge Player money, grant items, refresh Market, check achievements or hand
 * off to Billing. The public Billing-named methods grant items without deducting money;
 * BillingBuyGun and BillingBuyArmor rely on the BuyID left by the last buy panel.
 */
using System;
using System.Collections;
using UnityEngine;

public enum BuyType
{
	BuyType_Gun,
	BuyType_Grenade,
	BuyType_Armor,
	BuyType_Specile
}

public class Warning : MonoBehaviour
{
	/// <summary>
	/// Cached instance; Start overwrites it, and GetWarning falls back to a scene search while it
	/// is still null.
	/// </summary>
	public static Warning WarningManager;

	public UIPanelManager WarningUIM;

	/// <summary>
	/// Scratch vector that rescales BuyImage for each panel: 1,1,1 for guns, 0.38,0.76,1 for
	/// grenades and 0.7,1,1 for armor.
	/// </summary>
	private Vector3 airV3;

	public SpriteText TitleTextBuy;

	public PackedSprite BuyImage;

	public SpriteText AboutInforValue;

	public SpriteText AmmoValue;

	public SpriteText AttackValue;

	public SpriteText FireSpeedValue;

	public SpriteText RecoilValue;

	public SpriteText isBuyText;

	/// <summary>
	/// Item index for the open buy panel; depending on BuyT it indexes the gun table, GrenadeM,
	/// ArmorMoney or ArmorIsHave, and it keeps its value after the panel closes.
	/// </summary>
	public int BuyID;

	/// <summary>
	/// Set to state 0 for guns and grenades and state 1 for armor; Start turns off user interaction
	/// with it.
	/// </summary>
	public UIStateToggleBtn AttackTog;

	public GameObject[] GunLevel;

	/// <summary>
	/// Chooses which branch the YesBut case of Listener takes; the last Br buy method called sets
	/// it.
	/// </summary>
	public BuyType BuyT;

	public UIButton BuyYes;

	public UIButton BuyNo;

	/// <summary>
	/// Sprite handed in by BrBuyGun; it is set to opaque white after a gun is granted.
	/// </summary>
	private SimpleSprite gunHave;

	/// <summary>
	/// Sprite handed in by BrBuyArmor; only the purchases with BuyID 5 and 6 turn it opaque white.
	/// </summary>
	private SimpleSprite armorHave;

	public SpriteText TitleText;

	public SpriteText InforText;

	public UIButton IKnowBut;

	public SpriteText YONTitle;

	public SpriteText YONInfor;

	public UIButton YONYes;

	public UIButton YONNo;

	/// <summary>
	/// Decides what YONYesBut does: 0 resets the saved data, 1 quits, and 2 starts billing for the
	/// pending BuyT.
	/// </summary>
	public int YONType;

	/// <summary>
	/// Returns the cached instance and runs FindObjectOfType only while the cache is null, so if no
	/// Warning exists it returns null and searches again on the next call.
	/// </summary>
	public static Warning GetWarning()
	{
		if (Warning.WarningManager == null)
		{
			Warning.WarningManager = (Warning)FindObjectOfType(typeof(Warning));
		}
		return Warning.WarningManager;
	}

	/// <summary>
	/// Every dialog button reports to Listener, which dispatches by GameObject name, so the button
	/// names must match its case labels.
	/// </summary>
	private void Start()
	{
		this.airV3 = new Vector3();
		Warning.WarningManager = this;
		this.BuyYes.SetValueChangedDelegate(this.Listener);
		this.BuyNo.SetValueChangedDelegate(this.Listener);
		this.IKnowBut.SetValueChangedDelegate(this.Listener);
		this.YONYes.SetValueChangedDelegate(this.Listener);
		this.YONNo.SetValueChangedDelegate(this.Listener);
		this.AttackTog.controlIsEnabled = false;
	}

	private void Update()
	{
	}

	/// <summary>
	/// In the YesBut case, every refusal or prompt calls BrNotice or BrYON and then breaks out
	/// early, skipping the Dismiss at the end. Those methods have already swapped in their own
	/// panel. Paths that do not break fall through to that Dismiss.
	/// </summary>
	private void Listener(IUIObject obj)
	{
		switch (obj.name)
		{
		case "YesBut":
		{
			// Money is read once here; every price check and deduction below uses this snapshot.
			int money = Player.GetPlayer().Money;
			if (this.BuyT == BuyType.BuyType_Gun)
			{
				// Unboxes a copy of the gun record at index BuyID; both the price and the ID
				// granted come from it.
				GunInfor gunInfor = (GunInfor)LoadGunInfor.GetAllGun()[this.BuyID];
				// Example: 300 money against a price of 500 gives -200 and is refused, while equal
				// money and price is accepted and leaves 0.
				if (money - gunInfor.Money < 0)
				{
					// With both billing flags set, a shortfall opens a yes/no prompt with YONType
					// 2 in place of the plain notice.
					if (Player.GetPlayer().isUPBilling == 1 && GlobeLoadData.isBilling)
					{
						this.BrYON("提示", "购买6把武器,只需2元,不含信息费.确认进入付费界面.", 2);
						break;
					}
					else
					{
						MusicManager.Instance.PlaySpe("按键_错误声效");
						this.BrNotice("金额不足", "亲，你的钱不够了去打几场游戏赚赚钱吧~~");
						break;
					}
				}
				else
				{
					MusicManager.Instance.PlaySpe("按键_响应声效");
					// BuyNum stops growing at 100, and achievement 24 is checked once BuyNum is
					// above 50.
					if (Player.GetPlayer().BuyNum < 100)
					{
						Player.GetPlayer().SetBuyNum(Player.GetPlayer().BuyNum + 1);
					}
					if (Player.GetPlayer().BuyNum > 50)
					{
						Achievement.JudgeAch(24);
					}
					Player.GetPlayer().SetMoney(money - gunInfor.Money);
					Player.GetPlayer().SetGunIsHave(gunInfor.ID, 1);
					Market.GetMarket().ReMoney();
					this.gunHave.Color = new Color(1f, 1f, 1f, 1f);
					// On the first game, the first gun bought clears the flag and points the
					// highlight and arrow at the market's Back button, 60 left of and 60 above it.
					if (Player.GetPlayer().isFirstGame)
					{
						Player.GetPlayer().SetFirstGame(false);
						MainMenu.getMainMenu().BrHighlight(Market.GetMarket().Back.gameObject);
						MainMenu.getMainMenu().arr.Star(new Vector3(Market.GetMarket().Back.transform.position.x - 60f, Market.GetMarket().Back.transform.position.y + 60f, -64f), false, ARROW_DIR.RIGHT_DWON);
					}
				}
			}
			else if (this.BuyT == BuyType.BuyType_Grenade)
			{
				// Grenades are priced from Market.GrenadeM and stack, so each purchase adds one to
				// GrenadeNum with no ownership check.
				if (money - Market.GetMarket().GrenadeM[this.BuyID] < 0)
				{
					MusicManager.Instance.PlaySpe("按键_错误声效");
					this.BrNotice("金额不足", "亲，你的钱不够了去打几场游戏赚赚钱吧~~");
					break;
				}
				else
				{
					MusicManager.Instance.PlaySpe("按键_响应声效");
					Player.GetPlayer().SetMoney(money - Market.GetMarket().GrenadeM[this.BuyID]);
					Player.GetPlayer().SetGrenadeNum(this.BuyID, Player.GetPlayer().GrenadeNum[this.BuyID] + 1);
					Market.GetMarket().ReMoney();
				}
			}
			else if (this.BuyT == BuyType.BuyType_Armor)
			{
				// IDs 0 to 4 are tracked in ArmorIsHave and are bought once and then repaired; IDs
				// 5 and 6 use the isLens and isGoggle flags.
				if (this.BuyID < 5)
				{
					if (Player.GetPlayer().ArmorIsHave[this.BuyID] == 0)
					{
						if (money - Market.GetMarket().ArmorMoney[this.BuyID] < 0)
						{
							if (Player.GetPlayer().isUPBilling == 1 && GlobeLoadData.isBilling)
							{
								this.BrYON("提示", "购买全部护甲,只需4元,不含信息费.确认进入付费界面.", 2);
								break;
							}
							else
							{
								MusicManager.Instance.PlaySpe("按键_错误声效");
								this.BrNotice("金额不足", "亲，你的钱不够了去打几场游戏赚赚钱吧~~");
								break;
							}
						}
						else
						{
							MusicManager.Instance.PlaySpe("按键_响应声效");
							// Buying armor 4 triggers a check of achievement 19.
							if (this.BuyID == 4)
							{
								Achievement.JudgeAch(19);
							}
							if (Player.GetPlayer().BuyNum < 100 && Player.GetPlayer().ArmorIsHave[this.BuyID] == 0)
							{
								Player.GetPlayer().SetBuyNum(Player.GetPlayer().BuyNum + 1);
							}
							if (Player.GetPlayer().BuyNum > 50)
							{
								Achievement.JudgeAch(24);
							}
							Player.GetPlayer().SetMoney(money - Market.GetMarket().ArmorMoney[this.BuyID]);
							Player.GetPlayer().SetArmorIsHave(this.BuyID, 1);
							Market.GetMarket().ReMoney();
						}
					}
					else if (money - Market.GetMarket().ArmorMoney[this.BuyID] / 4 < 0)
					{
						MusicManager.Instance.PlaySpe("按键_错误声效");
						this.BrNotice("金额不足", "亲，你的钱不够了去打几场游戏赚赚钱吧~~");
						break;
					}
					else if (Player.GetPlayer().ArmorCurV[this.BuyID] == Player.GetPlayer().ArmorV_Up[this.BuyID])
					{
						MusicManager.Instance.PlaySpe("按键_错误声效");
						this.BrNotice("提示", "护甲完整如初，无须维修.");
						break;
					}
					else
					{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						Player.GetPlayer().SetMoney(money - Market.GetMarket().ArmorMoney[this.BuyID] / 4);
						// Repair restores the current value to ArmorV_Up.
						Player.GetPlayer().SetArmorCurV(this.BuyID, Player.GetPlayer().ArmorV_Up[this.BuyID]);
						Market.GetMarket().ReMoney();
					}
				}
				else if (money - Market.GetMarket().ArmorMoney[this.BuyID] < 0)
				{
					MusicManager.Instance.PlaySpe("按键_错误声效");
					this.BrNotice("金额不足", "亲，你的钱不够了去打几场游戏赚赚钱吧~~");
					break;
				}
				else if (this.BuyID == 5)
				{
					if (Player.player.isLens == 0)
					{
						if (Player.GetPlayer().BuyNum < 100 && Player.GetPlayer().isLens == 0)
						{
							Player.GetPlayer().SetBuyNum(Player.GetPlayer().BuyNum + 1);
						}
						if (Player.GetPlayer().BuyNum > 50)
						{
							Achievement.JudgeAch(24);
						}
						Player.GetPlayer().SetMoney(money - Market.GetMarket().ArmorMoney[this.BuyID]);
						Player.player.SetIsLens(1);
						Market.GetMarket().ReMoney();
						// Marks the lens or goggle sprite as owned once the flag is set.
						this.armorHave.Color = new Color(1f, 1f, 1f, 1f);
					}
					else
					{
						MusicManager.Instance.PlaySpe("按键_错误声效");
						this.BrNotice("提示", "不可重复购买." + Market.GetMarket().ArmorName[this.BuyID]);
						break;
					}
				}
				else if (this.BuyID == 6)
				{
					if (Player.player.isGoggle == 0)
					{
						if (Player.GetPlayer().BuyNum < 100 && Player.GetPlayer().isGoggle == 0)
						{
							Player.GetPlayer().SetBuyNum(Player.GetPlayer().BuyNum + 1);
						}
						if (Player.GetPlayer().BuyNum > 50)
						{
							Achievement.JudgeAch(24);
						}
						Player.GetPlayer().SetMoney(money - Market.GetMarket().ArmorMoney[this.BuyID]);
						Player.player.SetIsGoggle(1);
						Market.GetMarket().ReMoney();
						this.armorHave.Color = new Color(1f, 1f, 1f, 1f);
					}
					else
					{
						MusicManager.Instance.PlaySpe("按键_错误声效");
						this.BrNotice("提示", "不可重复购买." + Market.GetMarket().ArmorName[this.BuyID]);
						break;
					}
				}
			}
			else if (this.BuyT == BuyType.BuyType_Specile)
			{
			}
			// Reached only when no branch above broke out early; it closes the buy panel.
			this.WarningUIM.Dismiss();
			break;
		}
		case "NoBut":
			this.WarningUIM.Dismiss();
			break;
		case "IknowBut":
			this.WarningUIM.Dismiss();
			break;
		case "YONYesBut":
			if (this.YONType == 0)
			{
				// isUPBilling is read before DeleteAll and written back before Save, so it
				// survives the reset while all other saved data is cleared.
				int isUPBilling = Player.player.isUPBilling;
				PlayerPrefs.DeleteAll();
				Player.player.SetIsUPBilling(isUPBilling);
				PlayerPrefs.Save();
				this.BrNotice("提示", "请重新开始游戏，以完成重置存档！！");
			}
			else if (this.YONType == 1)
			{
				Application.Quit();
			}
			else if (this.YONType == 2)
			{
				// Closes the prompt and then picks the billing type from BuyT; any other BuyT only
				// closes the prompt.
				this.WarningUIM.Dismiss();
				if (this.BuyT == BuyType.BuyType_Gun)
				{
					Billing.GetBilling().checkFee(Billing.Billing_TYPE.FILL_Buy_Gun);
				}
				else if (this.BuyT == BuyType.BuyType_Armor)
				{
					Billing.GetBilling().checkFee(Billing.Billing_TYPE.FILL_Buy_Armor);
				}
			}
			break;
		case "YONNoBut":
			this.WarningUIM.Dismiss();
			break;
		}
	}

	/// <summary>
	/// Fills the buy panel for a gun and records BuyID, BuyT and gunHave for Listener. BuyMoney
	/// only fills the text; Listener charges the Money of the gun record at index buyID. aboutV
	/// sets how many level indicators show. Ammo appears as GunBulletUP/AmmoUP, for example 30/90.
	/// </summary>
	public void BrBuyGun(int aboutV, int AttackV, int FireSV, int RecoilV, int GunBulletUP, int AmmoUP, string GunName, int BuyMoney, int buyID, SimpleSprite have)
	{
		this.AttackTog.SetState(0);
		this.TitleTextBuy.Text = GunName;
		this.airV3.Set(1f, 1f, 1f);
		this.BuyImage.transform.localScale = this.airV3;
		// Resources.Load looks the icon up by gun name; if nothing loads as a Texture2D, the cast
		// yields null.
		this.BuyImage.renderer.material.mainTexture = Resources.Load("GunImage/枪图标/" + GunName) as Texture2D;
		this.SetGunLevel(aboutV);
		this.AboutInforValue.Text = string.Empty;
		this.AttackValue.Text = AttackV.ToString();
		this.FireSpeedValue.Text = FireSV.ToString();
		this.RecoilValue.Text = RecoilV.ToString();
		this.AmmoValue.Text = GunBulletUP.ToString() + "/" + AmmoUP.ToString();
		this.isBuyText.Text = "\b\b购买[#FF7256]" + GunName + "[#]将花费[#FF7256]" + BuyMoney.ToString() + "[#]金币,确定购买？";
		this.BuyID = buyID;
		this.BuyT = BuyType.BuyType_Gun;
		this.gunHave = have;
		this.WarningUIM.BringIn("BuyPanel");
	}

	/// <summary>
	/// Leaves gunHave and armorHave alone. Attack reads 300 only for buyID 0, and every other stat
	/// shows a dash. Listener charges from Market.GrenadeM, not from BuyMoney.
	/// </summary>
	public void BrBuyGrenade(string GrenadeName, int BuyMoney, int buyID)
	{
		this.AttackTog.SetState(0);
		this.TitleTextBuy.Text = GrenadeName;
		this.airV3.Set(0.38f, 0.76f, 1f);
		this.BuyImage.transform.localScale = this.airV3;
		this.BuyImage.renderer.material.mainTexture = Resources.Load("GunImage/枪图标/" + GrenadeName) as Texture2D;
		this.SetGunLevel(0);
		this.AboutInforValue.Text = " - ";
		if (buyID == 0)
		{
			this.AttackValue.Text = "300";
		}
		else
		{
			this.AttackValue.Text = " - ";
		}
		this.FireSpeedValue.Text = " - ";
		this.RecoilValue.Text = " - ";
		this.AmmoValue.Text = " - ";
		this.isBuyText.Text = "\b\b购买[#FF7256]" + GrenadeName + "[#]将花费[#FF7256]" + BuyMoney.ToString() + "[#]金币，确定购买？";
		this.BuyID = buyID;
		this.BuyT = BuyType.BuyType_Grenade;
		this.WarningUIM.BringIn("BuyPanel");
	}

	/// <summary>
	/// The icon comes from Market.ArmorName[buyID], not from the ArmorName argument. For IDs below
	/// 5, the value line shows max/max when the piece is unowned and current/max when owned, and
	/// the prompt changes from buy to repair. Listener charges a quarter of ArmorMoney for a repair
	/// whatever BuyMoney shows here.
	/// </summary>
	public void BrBuyArmor(string ArmorName, int BuyMoney, int buyID, SimpleSprite have)
	{
		this.AttackTog.SetState(1);
		this.TitleTextBuy.Text = ArmorName;
		this.airV3.Set(0.7f, 1f, 1f);
		this.BuyImage.transform.localScale = this.airV3;
		this.BuyImage.renderer.material.mainTexture = Resources.Load("GunImage/枪图标/" + Market.GetMarket().ArmorName[buyID]) as Texture2D;
		this.SetGunLevel(0);
		this.AboutInforValue.Text = " - ";
		if (buyID < 5)
		{
			if (Player.GetPlayer().ArmorIsHave[buyID] == 0)
			{
				this.AttackValue.Text = Player.GetPlayer().ArmorV_Up[buyID].ToString() + "/" + Player.GetPlayer().ArmorV_Up[buyID].ToString();
			}
			else
			{
				this.AttackValue.Text = Player.GetPlayer().ArmorCurV[buyID].ToString() + "/" + Player.GetPlayer().ArmorV_Up[buyID].ToString();
			}
		}
		else
		{
			this.AttackValue.Text = " - ";
		}
		this.FireSpeedValue.Text = " - ";
		this.RecoilValue.Text = " - ";
		this.AmmoValue.Text = " - ";
		if (buyID < 5)
		{
			if (Player.GetPlayer().ArmorIsHave[buyID] == 0)
			{
				this.isBuyText.Text = "\b\b购买[#FF7256]" + ArmorName + "[#]将花费[#FF7256]" + BuyMoney.ToString() + "[#]金币，确定购买？";
			}
			else
			{
				this.isBuyText.Text = "\b\b维修[#FF7256]" + ArmorName + "[#]将花费[#FF7256]" + BuyMoney.ToString() + "[#]金币，确定维修？";
			}
		}
		else
		{
			this.isBuyText.Text = "\b\b购买[#FF7256]" + ArmorName + "[#]将花费[#FF7256]" + BuyMoney.ToString() + "[#]金币，确定购买？";
		}
		this.BuyID = buyID;
		this.BuyT = BuyType.BuyType_Armor;
		this.armorHave = have;
		this.WarningUIM.BringIn("BuyPanel");
	}

	/// <summary>
	/// Dismisses whatever panel is up before bringing in the notice, so it can be called from
	/// inside the buy flow.
	/// </summary>
	public void BrNotice(string Title, string Infor)
	{
		this.TitleText.Text = Title;
		this.InforText.Text = Infor;
		this.WarningUIM.Dismiss();
		this.WarningUIM.BringIn("NoticePanel");
	}

	/// <summary>
	/// Stores Type in YONType for the YONYesBut case, then swaps in the yes/no panel the same way
	/// BrNotice does.
	/// </summary>
	public void BrYON(string Title, string Infor, int Type)
	{
		this.YONType = Type;
		this.YONTitle.Text = Title;
		this.YONInfor.Text = Infor;
		this.WarningUIM.Dismiss();
		this.WarningUIM.BringIn("YesOrNoWarn");
	}

	/// <summary>
	/// Activates the first num entries and deactivates the rest. For example, num 3 with five
	/// entries shows 0 to 2 and hides 3 and 4; num 0 hides all, and any num at or above the length
	/// shows all.
	/// </summary>
	public void SetGunLevel(int num)
	{
		for (int i = 0; i < this.GunLevel.Length; i++)
		{
			if (num > i)
			{
				this.GunLevel[i].active = true;
			}
			else
			{
				this.GunLevel[i].active = false;
			}
		}
	}

	/// <summary>
	/// Grants a gun without touching money, with the same BuyNum cap and achievement 24 check as a
	/// paid purchase. It passes BuyID straight to SetGunIsHave, whereas Listener passes the ID of
	/// the record at index BuyID.
	/// </summary>
	public void BillingBuyGun()
	{
		if (Player.GetPlayer().BuyNum < 100)
		{
			Player.GetPlayer().SetBuyNum(Player.GetPlayer().BuyNum + 1);
		}
		if (Player.GetPlayer().BuyNum > 50)
		{
			Achievement.JudgeAch(24);
		}
		Player.GetPlayer().SetGunIsHave(this.BuyID, 1);
		this.gunHave.Color = new Color(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// Grants armor BuyID without charging and without changing armorHave or Market; ArmorIsHave is
	/// indexed by BuyID, so BuyID must be within that array.
	/// </summary>
	public void BillingBuyArmor()
	{
		if (this.BuyID == 4)
		{
			Achievement.JudgeAch(19);
		}
		if (Player.GetPlayer().BuyNum < 100 && Player.GetPlayer().ArmorIsHave[this.BuyID] == 0)
		{
			Player.GetPlayer().SetBuyNum(Player.GetPlayer().BuyNum + 1);
		}
		if (Player.GetPlayer().BuyNum > 50)
		{
			Achievement.JudgeAch(24);
		}
		Player.GetPlayer().SetArmorIsHave(this.BuyID, 1);
	}

	/// <summary>
	/// Grants up to two guns from each of three selection lists (first argument 0, 1 and 2), six at
	/// most, then refreshes the market list.
	/// </summary>
	public void GunBilling()
	{
		int count = 2;
		this.GetGuns(LoadGunInfor.GetSelectGunListID(0, 0, 1), count);
		this.GetGuns(LoadGunInfor.GetSelectGunListID(1, 0, 1), count);
		this.GetGuns(LoadGunInfor.GetSelectGunListID(2, 0, 1), count);
		Market.GetMarket().ReList();
	}

	/// <summary>
	/// Grants the first min(Count, Numbs) guns: a list of one entry with Numbs 2 grants one, and an
	/// empty list grants none.
	/// </summary>
	public void GetGuns(ArrayList list, int Numbs)
	{
		int num = (list.Count >= Numbs) ? Numbs : list.Count;
		for (int i = 0; i < num; i++)
		{
			GunInfor gunInfor = (GunInfor)list[i];
			Player.player.SetGunIsHave(gunInfor.ID, 1);
		}
	}

	/// <summary>
	/// Marks every ArmorIsHave slot as owned and leaves the lens and goggle flags untouched.
	/// </summary>
	public void ArmorBilling()
	{
		for (int i = 0; i < Player.player.ArmorIsHave.Length; i++)
		{
			Player.player.SetArmorIsHave(i, 1);
		}
	}

	/// <summary>
	/// Shows the same sound and notice as a purchase refused for lack of money.
	/// </summary>
	public void BillingFailure()
	{
		MusicManager.Instance.PlaySpe("按键_错误声效");
		this.BrNotice("金额不足", "亲，你的钱不够了去打几场游戏赚赚钱吧~~");
	}
}

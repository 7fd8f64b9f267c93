/*
 * Lazily created billing singleton with no state of its own. checkFee passes a charge type's enum
 * name to CarrierBillingService.Pay. A true result runs Success, which applies the purchase
 * through the matching screen or game object. Otherwise Failure runs that type's refusal path.
 */
using UnityEngine;

//计费
public class Billing
{
	public enum Billing_TYPE
	{
		FILL_BaG_B,
		FILL_BaG_G,
		JIHUO,
		FILL_Buy_Gun,
		FILL_Buy_Armor,
		FUHUO
	}

	private static Billing billing;

	public static Billing GetBilling()
	{
		if(billing == null)
		{
			billing = new Billing();
		}
		return billing;
	}

	public void checkFee(Billing_TYPE type)
	{
		// The enum member name, such as FILL_Buy_Gun, is the exact string passed to Pay, so
		// renaming a member changes that string.
		if(CarrierBillingService.Pay(type.ToString()))
		{
			Success(type);
		}
		else
		{
			Failure(type);
		}
	}

	private void Success(Billing_TYPE type)
	{
		switch(type)
		{
			case Billing_TYPE.FILL_Buy_Gun:
				Warning.GetWarning().BillingBuyGun();
				Warning.GetWarning().GunBilling();
			break;
			case Billing_TYPE.FILL_Buy_Armor:
				Warning.GetWarning().BillingBuyArmor();
				Warning.GetWarning().ArmorBilling();
			break;
			case Billing_TYPE.FILL_BaG_B:
				GameMenu.GetGameMenu().AmmunitionBilling();
			break;
			case Billing_TYPE.FILL_BaG_G:
				GameMenu.GetGameMenu().GrenadeBilling();
			break;
			case Billing_TYPE.JIHUO:
				// Activation is saved as isUPBilling = 1 before play resumes.
				Player.GetPlayer().SetIsUPBilling(1);
				GameMenu.GetGameMenu().ContinueGame();
			break;
			case Billing_TYPE.FUHUO:
				ActorGame_GameOverState.Instance().RebirthBilling((ActorGame)EntityManager.Instance().GetEntityFromID((int)ACTOR_ID.ACTOR_ID_GAME));
			break;
		}
	}

	//与GameMenu中拒绝提示相同
	private void Failure(Billing_TYPE type)
	{
		switch(type)
		{
			case Billing_TYPE.FILL_Buy_Gun:
			case Billing_TYPE.FILL_Buy_Armor:
				Warning.GetWarning().BillingFailure();
			break;
			case Billing_TYPE.FILL_BaG_B:
				// A refused ammunition refill switches the role to the pistol before play
				// continues.
				ActorRole.acRole.ChangePistol();
				GameMenu.GetGameMenu().ContinueGame();
			break;
			case Billing_TYPE.FILL_BaG_G:
				GameMenu.GetGameMenu().ContinueGame();
			break;
			case Billing_TYPE.JIHUO:
				// A refused activation saves the demo time and kill count from the game entity. It
				// then returns to the section-select menu with no stars and no survival win.
				ActorGame game = (ActorGame)EntityManager.Instance().GetEntityFromID((int)ACTOR_ID.ACTOR_ID_GAME);
				Player.GetPlayer().SetDemoTime(game.DemoT);
				Player.GetPlayer().SetAllKillMon(game.AllKillMon);
				GlobeLoadData.BrPanelName = "SectionSelectPanel";
				GlobeLoadData.StarLevel = 0;
				GlobeLoadData.isLifeWin = false;
				GlobeLoadData.LoadToMenu();
			break;
			case Billing_TYPE.FUHUO:
				ActorGame_GameOverState.Instance().GameOver((ActorGame)EntityManager.Instance().GetEntityFromID((int)ACTOR_ID.ACTOR_ID_GAME));
			break;
		}
	}
}

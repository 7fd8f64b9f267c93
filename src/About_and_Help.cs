/*
 * Runs the about/help panel. Start records the scene instance in the static field, turns off input
 * on the title toggle, routes every child UIButton to Listener and fills the two list items with
 * AboutText and HelpText. BrA_and_H later chooses which of the two items the scroll list shows,
 * sets the title state to match, and has the menu panel manager replace the current panel with the
 * one named About&HelpPanel. Listener plays the click sound for any button but acts only on
 * BackBut.
 */
using UnityEngine;

/**
 *	父对象界面管理脚本
 * 
 */
/***************************游戏说明**************************/
/*GameObject对象：
 * 
 * 
 * BackObj
 * ---->Projecttitle(ui)
 * --------> 游戏标题
 * ---->UpOption(ui)
 * --------> 下拉菜单（帮助,介绍）
 * ---->ListOption(ui)
 * --------> 文本框显示
 */

public class About_and_Help : MonoBehaviour
{
	/// <summary>
	/// The [#ffff00] ... [#] tags wrap the heading labels, and line breaks are written into the
	/// strings, so wrapping is fixed here rather than by the list layout.
	/// </summary>
	public const string AboutText = "[#ffff00]游戏名字：[#]秘密潜入绝对使命\n[#ffff00]游戏类型：[#]射击类\n[#ffff00]公司名称：[#]示例软件公司\n[#ffff00]客服电话：[#]000-00000000\n[#ffff00]版本号：[#]V1.0"
											+"\n\u0008\u0008本游戏的版权归示例软件公司所有游\n戏中的文字,图片等内容均为游戏版权所\n有者的个人态度或立场，示例运营商对此\n不承担任何法律责任.";
		
	public const string HelpText = "[#ffff00]1.[#]瞄准敌方目标时,可将准星位置移至其\n行进路径的下一步位置,进行预判射击."
										+"\n[#ffff00]2.[#]不同的枪支类型,在射击时所造成的射\n击后坐力也不相同,手枪的后坐力较小;\n冲锋步枪的后坐力较大;狙击步枪则无法\n进行快速的连续射击."
										+"\n[#ffff00]3.[#]适时的使用闪光弹及烟雾弹,可干扰敌\n方部队的进攻."
										+"\n[#ffff00]4.[#]枪支的星级越高,就代表其性能越好.\n相对的,它的价格方面可能也就越贵."
										+"\n[#ffff00]5.[#]装备防弹衣可增加护甲值,极大的提升\n了在战场上的生存能力."
										+"\n[#ffff00]6.[#]防雾面罩-装备后,便不会受到烟雾弹\n的干扰."
										+"\n[#ffff00]7.[#]护目镜-装备后,便不会受到闪光弹的\n干扰."
										+"\n[#ffff00]8.[#]战斗中,可购买急救箱进行生命恢复.当\n生命危机时,就不要吝惜你的金钱啦!"
										+"\n[#ffff00]9.[#]战场上,敌方目标可能会随即性掉落稀\n缺装备.这些装备可是商店中买不到的哦!"
										+"\n[#ffff00]10.[#]做为一名优秀的战斗人员,你需要的\n不是最好的装备!带着烂枪去战斗吧!组\n织相信你!!";
	//实例
	public static About_and_Help about_and_help;
	
	public UIPanelManager MenuUIManager;
	public SimpleSprite RoleImg;
	public UIStateToggleBtn Title;
	public UIListItemContainer AboutItem;
	public UIListItemContainer HelpItem;
	public UIScrollList List;
	
	//true--about      false--help
	public bool isType;
	
	public GameObject unLoad;
	
	public Vector3 airV3;
	
	
    public static About_and_Help getA_and_H()
    {
       if( about_and_help == null)
       {
          about_and_help = new About_and_Help();
       }					 
			 return about_and_help;
    }
	// Use this for initialization
	void Start () 
	{		
		about_and_help = this;
		airV3 = new Vector3();
		
		// Every UIButton below this object is routed to Listener, so a new button only needs a
		// matching case there to do something.
		UIButton[] uiArr = this.GetComponentsInChildren<UIButton>();
		
		Title.controlIsEnabled = false;
		
		for(int i = 0; i < uiArr.Length; i++)
		{
			uiArr[i].SetValueChangedDelegate(Listener);
		}
		
		AboutItem.GetComponentInChildren<SpriteText>().Text = AboutText;
		HelpItem.GetComponentInChildren<SpriteText>().Text = HelpText;

		//判断panel初始化是否设置关闭
		if(GetComponent<UIPanel>().deactivateAllOnDismiss)
		{
			this.gameObject.active = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void Listener(IUIObject obj)
	{
        MusicManager.Instance.PlaySpe("按键_响应声效");
		
		// Buttons are told apart by GameObject name; a name with no case gets only the click
		// sound.
		switch(obj.name)
		{
			case "BackBut":
				MainMenu.getMainMenu().BrMainMenu();
				break;
		}
	}	
	
	//图片动画
	void RandomRoleImage()
	{		
		int index = Random.Range(0,6);
		
		Object nObj = Resources.Load("GameMenu/RoleImage_" + index);
		Texture2D texture = nObj as Texture2D;
		RoleImg.transform.renderer.material.mainTexture = texture;
		texture = null;
		Resources.UnloadAsset(texture);
		
		airV3.Set(GameGlobalInfor.RoleImageX_Y[index, 0] / RoleImg.width,
					GameGlobalInfor.RoleImageX_Y[index, 1] / RoleImg.height,1.0f);
		RoleImg.transform.localScale = airV3;
	}
	
	public void BrA_and_H(bool Type)
	{
		// true shows the about text with title state 0, false the help text with title state 1;
		// after ClearList the list holds just the chosen item.
		if(Type)
		{
			//About
			Title.SetState(0);
			List.ClearList(false);
			List.AddItem(AboutItem);
		}
		else
		{
			//Help
			Title.SetState(1);
			List.ClearList(false);
			List.AddItem(HelpItem);
		}
		
		// The menu's current panel is dismissed first so that the about/help panel takes its
		// place.
		MenuUIManager.Dismiss();
		MenuUIManager.BringIn("About&HelpPanel");
	}
}

/*
 * Runs the mail panel's three tabs, identified by the strings "1", "2" and "3": inbox, compose and
 * customer service. currTab selects which content panel showContent activates, and tab buttons,
 * init and answerMail all switch the tab by setting it. Both send paths validate the inputs, call
 * Net.sendMail and show the busy wheel. procNetwork hides the wheel and clears the message bodies
 * when an onSendMail reply succeeds. Users whose type is 2 get a mail-type popup and skip the text
 * filter.
 */
using System.Collections.Generic;
using UnityEngine;
using ServiceClientBuilder;

/*
 * 
 * 
 *
 * 邮件界面
 * 
 * 
 */
public class NPanelMail : NAbsPanel {
	public const string pName = "PanelMail";
	
	public Transform tabRoot;
	public UITable mailGrid;
	public GameObject PanelContent01;
	public GameObject PanelContent02;
	public GameObject PanelContent03;
	public UISprite spritePerson;
	public UIPanel PanelMails;
	public UIInput InputContent01;
	public UIInput InputReciver;
	public UIInput InputTitle;
	public UIInput InputContent02;
	public UILabel lbQQ;
	public UILabel lbPhone;
	public UILabel lbMail;
	public UILabel lbMailV;
	public GameObject UnReadMailFlag;

	public UIPopupList mailTypePop;
	
	/// <summary>
	/// These properties read and write the NGUI input fields directly, so assigning one immediately
	/// changes what the user sees.
	/// </summary>
	private string inputMailContent{
		get {
			return InputContent01.text;
		}
		set {
			InputContent01.text = value;
		}
	}
	
	private string inputReciver{
		get {
			return InputReciver.text;
		}
		set {
			InputReciver.text = value;
		}
	}
	
	private string inputTitle{
		get {
			return InputTitle.text;
		}
		set {
			InputTitle.text = value;
		}
	}
	
	private string inputCustServer{
		get {
			return InputContent02.text;
		}
		set {
			InputContent02.text = value;
		}
	}
	
	/// <summary>
	/// Tab key matched against the tab GameObject names. "1" opens the inbox by default.
	/// </summary>
	private string currTab = "1";	
	/// <summary>
	/// 界面唯一实例
	/// </summary>
	public static NPanelMail self() {
		return NPanelManager.getPanel(pName) as NPanelMail;
	}	
	
	
	/// <summary>
	/// 初始化页面
	/// </summary>
	public void init(string tab){
		currTab = tab;
	}
	
	/// <summary>
	/// 刷新页面
	/// </summary>
	public override void refreshPanel() {
		setTabSelected(tabRoot, currTab);
		showContent();
	}
	
	/// <summary>
	/// 处理网络数据
	/// </summary>
	public override void procNetwork(OnNetWorkData data){
		// Only successful replies are handled. The receiver and title fields are kept after a
		// send, and only the two message bodies are cleared.
		if(data.succ == 0){
			switch(data.interfaceName){
			case "onSendMail":
				NHotWheel.hide();
				inputMailContent = string.Empty;
				inputCustServer = string.Empty;
				NAlertTxt.add(Utl.getLocString("SendSuccess"), Color.white, 1.0f);
				break;
			}
		}
	}
	
	void OnClickTab(GameObject obj) {
		// Tab buttons must be named "1", "2" or "3". Any other name leaves all three content
		// panels as they were.
		currTab = obj.name;
		showContent();
	}
	
	public void showContent(){
		if(currTab == "1"){
			//邮箱
			NGUITools.SetActive(PanelContent01,true);
			NGUITools.SetActive(PanelContent02,false);
			NGUITools.SetActive(PanelContent03,false);
			showMails();
		} else if(currTab == "2"){
			//编写邮件
			NGUITools.SetActive(PanelContent02,true);
			NGUITools.SetActive(PanelContent01,false);
			NGUITools.SetActive(PanelContent03,false);
			// Only type-2 users see the mail-type popup, which is matched by OnClickSendMail and
			// OnSelectionChange.
			if(GlVar.userInfor.type == 2){
				NGUITools.SetActive(mailTypePop.gameObject,true);
			}
			else{
				NGUITools.SetActive(mailTypePop.gameObject,false);
			}
			PanelContent02.GetComponent<UIPanel>().Refresh();
		} else if(currTab == "3"){
			//客服中心
			NGUITools.SetActive(PanelContent03,true);
			NGUITools.SetActive(PanelContent01,false);
			NGUITools.SetActive(PanelContent02,false);
			
			// Both branches on Cfg.self.isWelratro choose between two contact sets: one hides the
			// extra mail labels and uses a logo sprite, and the other mirrors the person icon by
			// rotating it 180 degrees on Y.
			if(Cfg.self.isWelratro){
				lbQQ.text = " support@publisher.example";
				lbPhone.text =" 10000000";
				NGUITools.SetActive(lbMail.gameObject,false);
				NGUITools.SetActive(lbMailV.gameObject,false);
			}
			else{
				lbQQ.text = " 100000001";
				lbPhone.text =" 000-00000000";
				NGUITools.SetActive(lbMail.gameObject,true);
				NGUITools.SetActive(lbMailV.gameObject,true);
			}

			
			if(Cfg.self.isWelratro){
				Utl.setSpriteFit(spritePerson,"fa_FA mobile logo",195f);
				spritePerson.transform.localEulerAngles = Vector3.zero;
			}else{
				Utl.setSpriteFit(spritePerson,"icon_person01",195f);
				spritePerson.transform.localEulerAngles = new Vector3(0,180,0);
			}
		}
	}
	
	private static Dictionary<string, int> gr;	
	private static Dictionary<string, int> gs;
	
	/// <summary>
	/// 刷新邮件
	/// </summary>
	void showMails() {
		resetList(mailGrid,Utl.loadGobj("prefab/ui/cell/cellMail"),GlVar.mails,typeof(NCellMail),initMail);
		PanelMails.Refresh();
		// Runs after the list is rebuilt so that the unread marker reflects GlVar.mails.
		refreshMailStatue();
	}
	
	void refreshMailStatue(){
		if(DBUtl.haveUnreadMail()){
			NGUITools.SetActive(UnReadMailFlag, true);
		}
		else {
			NGUITools.SetActive(UnReadMailFlag, false);
		}
	}
	
	/// <summary>
	/// 列表中的初始化方法
	/// </summary>
	void initMail(GameObject go,object obj) {
		NCellMail cell = go.GetComponent<NCellMail>();
		cell.init((NMail)obj,onClickMail);
	}
	
	void onClickMail(object obj) {
		NCellMail cell = (NCellMail)obj;

		// Only the first click on an unread mail marks it read locally, notifies the server and
		// swaps the icon. Clicking an already read mail does nothing.
		if(!cell.data.isRead) {
			cell.data.isRead = true;
			Net.readMail(cell.data.mid);	
			Utl.setSpriteFit(cell.Sprite_MailFlag,"main_mail_o");
			refreshMailStatue();
		}
	}

	//发送邮件
	void OnClickSendMail() {
		//普通发送
		int mailType = 2;
		if(GlVar.userInfor.type == 2){
			if(mailTypePop.selection.Equals("系统邮件(全服)")){
				mailType = 1;
			}
			else if(mailTypePop.selection.Equals("系统邮件(指定玩家)")){
				mailType = 4;
			}
		}
		
		// Type 1 needs no receiver, which matches OnSelectionChange hiding the receiver field for
		// that selection.
		if(string.IsNullOrEmpty(inputReciver) && mailType!=1){
			NAlertTxt.add(Utl.getLocString("PleaseSetToName"), Color.red, 1.0f);
			return;
		}
		if(string.IsNullOrEmpty(inputTitle) || string.IsNullOrEmpty(inputMailContent)){
			NAlertTxt.add(Utl.getLocString("PleaseInput"), Color.red, 1.0f);
			return;
		}
		
		// Filtered text is written back into the inputs, so the user sees the filtered title and
		// content after sending.
		if (GlVar.userInfor.type != 2) {
			inputTitle = Trie.getInstanse().filter(inputTitle);
			inputMailContent = Trie.getInstanse().filter(inputMailContent);
		}

		Net.sendMail(new NMail{toPName=inputReciver,
							 title=inputTitle,
							 content=inputMailContent,
							 type= mailType});
		// The wheel stays up until procNetwork receives a successful onSendMail reply.
		NHotWheel.show();
	}
	
	//发送到客服
	void OnClickSendCustServer() {
		if(string.IsNullOrEmpty(inputCustServer)){
			NAlertTxt.add(Utl.getLocString("PleaseInput"), Color.red, 1.0f);
			return;
		}
		// Sends type 3 with a fixed title and reuses whatever is in the compose tab's receiver
		// field as toPName.
		Net.sendMail(new NMail{toPName=inputReciver,
							 title="Customer feedback",
							 content=inputCustServer,
							 type=3});
		NHotWheel.show();
	}
	
	/// <summary>
	/// 显示当前界面
	/// </summary>
	public override void showPanel() {
		// Placeholder texts are set before base.showPanel so they are in place when the panel
		// appears.
		InputContent02.defaultText = Utl.getLocString("CustomerServiceAlert");
		InputTitle.defaultText = Utl.getLocString("PleaseInput");
		InputReciver.defaultText = Utl.getLocString("PleaseInput");
		InputContent01.defaultText = Utl.getLocString("PleaseInput");
		base.showPanel();
	}
	
	public void answerMail(NCellMail mail){
		//切换到2
		currTab = "2";
		setTabSelected(tabRoot,currTab);
		showContent();
		
		inputReciver = mail.data.fromPName;
		inputTitle = "Re." + mail.data.title;
		inputMailContent = string.Empty;
	}
	
	
	void OnSelectionChange(string selectedItem){
		if(selectedItem.Equals("系统邮件(全服)")){
			NGUITools.SetActive(InputReciver.gameObject,false);
		}
		else{
			NGUITools.SetActive(InputReciver.gameObject,true);
		}
		// Refreshes the compose panel so its layout updates after the receiver field is shown or
		// hidden.
		PanelContent02.GetComponent<UIPanel>().Refresh();
	}

	
}

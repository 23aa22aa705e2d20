using UnityEngine;
using ServiceClientBuilder;

/// <summary> 邮件列表单元 (prefab/ui/cell/cellMail): sender, title, read flag; a tap hands the cell itself to onClick
/// </summary>
public class NCellMail : MonoBehaviour {
	public NMail data;
	public UISprite Sprite_MailFlag;
	public UILabel Label_Title;
	private DelegateWithParam onClick;

	public void init(NMail data, DelegateWithParam onClick) {
		this.data = data;
		this.onClick = onClick;
		Label_Title.text = data.fromPName + ": " + data.title;
		Utl.setSpriteFit(Sprite_MailFlag, data.isRead ? "main_mail_o" : "main_mail_c");
	}

	void OnClick() {
		onClick(this);
	}

	// 回复按钮
	void OnClickAnswer() {
		NPanelMail.self().answerMail(this);
	}
}

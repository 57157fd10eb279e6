/*
 * Shows one gun entry. Init fills in the name, the level and a speed bar, and leaves the button
 * disabled and gray until SetEnterBtn turns it on. A click passes the shown sprite and level to
 * the manager.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class UIGunView : MonoBehaviour
{
    private ItemData _ItemNodeData;
    [SerializeField] Text gunName;
    [SerializeField] Text level;
    [SerializeField] Text _TextBtn;
    [SerializeField] Button EnterBtn;
    [SerializeField] Image image;
    
    [SerializeField] RectTransform process;
    [SerializeField] Text processText;
    private Image _ImageBtn;

    public void Init(ItemData itemNodeData,string name){
        _ItemNodeData = itemNodeData;
        gunName.text = Singleton<LanguageManager>.Instance.GetTextValue(name);
        level.text = "Lv" + GetLevel();
        EnterBtn.enabled = false;
        _ImageBtn = EnterBtn.GetComponent<Image>();
        _TextBtn.text = ApplicationLanguage.Text_label_enterChoice;
        processText.text = ApplicationLanguage.Text_label_speed;
        _ImageBtn.color = Color.gray;
        // The width is 384.24 times (4·level+10)/150, so level 5 gives 30/150, about 76.8.
        process.sizeDelta = new Vector2(384.24f*((4*GetLevel() + 10)/150f),35.39f);
    }
    public int GetLevel(){
        return _ItemNodeData.level;
    }
    public void OnClick(){
        // The sprite sent is the one set through SetSprite, and the level comes from the item
        // data.
        Singleton<UIChoiceGunManager>.Instance.ChangeSprite(image.sprite,GetLevel());
    }
    public void SetSprite(Sprite sprite)
    {
        image.sprite = sprite;
    }

    public void SetEnterBtn(){
        EnterBtn.enabled = true;
        _ImageBtn.color = Color.white;
    }
}

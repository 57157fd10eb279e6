/*
 * Builds the gun selection list on the first Init, and every Init marks unlocked levels and shows
 * the list. Each view is made for level i+1 from the node group, the detail names and the sprite
 * table. Choosing a gun sends its sprite and level to GameManager, updates the label, saves the
 * level and hides the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIChoiceGunManager : MonoBehaviour
{
    [SerializeField] ItemNodeGroupData _ItemNodeGroup;
    [SerializeField] Transform _TransformStart;
    UIGunView[] _UIGunViews = new UIGunView[25];
    [SerializeField] GameObject Gun;
    [SerializeField] ItemNodeImage _ItemNodeImage;
    [SerializeField] TextMesh tm;
    [SerializeField] Transform TransformContent;
    [SerializeField] ItemShopDetail _ChoiceGunDetail;
    bool isReady = false;

    public void Init()
    {
        // Views are created only once; later Init calls only refresh and show the list.
        if (!isReady)
        {
            for (int i = 0; i < _ItemNodeGroup.GetSize(); i++)
            {
                UIGunView _UIGunView = Instantiate(Gun, _TransformStart, false).GetComponent<UIGunView>();
                _UIGunViews[i] = _UIGunView;
                _UIGunView.Init(_ItemNodeGroup.GetDataItemWithLevel(i + 1), _ChoiceGunDetail.GetName(i + 1));
                _UIGunView.SetSprite(_ItemNodeImage.GetSpriteWithLevel(i + 1));
            }
            isReady = true;
        }
        RefreshGun();
        TransformContent.gameObject.SetActive(true);
    }

    public void RefreshGun()
    {
        for (int i = 0; i < _UIGunViews.Length; i++)
        {
            // With LastLevelUnlocked at 3, indices 0 to 2 (levels 1 to 3) get enabled buttons.
            if (i <= PlayerData.LastLevelUnlocked - 1)
            {
                _UIGunViews[i].SetEnterBtn();
            }
        }
    }
    public void ChangeSprite(Sprite sprite, int level)
    {
        Singleton<GameManager>.Instance.ChangeSprite(sprite, level);
        tm.text = level.ToString();
        PlayerData.CurrentGunLevel = level;
        PlayerData.SaveCurrentGunLevel();
        Close();
    }
    public void Close()
    {
        TransformContent.gameObject.SetActive(false);
    }

}

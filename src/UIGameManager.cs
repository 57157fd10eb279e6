/*
 * Keeps the top diamond text equal to PlayerData.Diamonds. Start subscribes to
 * GameActionManager.Instance, which must already be set by that manager's Awake. Each
 * RefreshUIDiamonds action then rewrites the text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The top diamond counter, refreshed on RefreshUIDiamonds.
/// </summary>
public class UIGameManager : MonoBehaviour
{
    public static UIGameManager Instance;
    public Text diamondsText;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        GameActionManager.Instance.Listeners += OnAction;
    }

    public Vector3 GetPositionHubDiamonds()
    {
        return diamondsText.transform.position;
    }

    void OnAction(ActionEnums.ActionID id, object data)
    {
        if (id == ActionEnums.ActionID.RefreshUIDiamonds)
        {
            diamondsText.text = PlayerData.Diamonds.ToString();
        }
    }
}

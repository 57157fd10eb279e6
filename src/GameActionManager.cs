using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Flies diamond effects and passes the game's actions to its listeners.
/// </summary>
public class GameActionManager : MonoBehaviour
{
    public static GameActionManager Instance;
    public GameObject fxDiamond;
    public Action<ActionEnums.ActionID, object> Listeners;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Flies count diamonds, 0.2 s apart, and calls onDone once the last one lands.
    /// </summary>
    public void InstanceFxDiamonds(Vector3 from, Vector3 to, int count, Action onDone)
    {
        int left = count;
        for (int i = 0; i < count; i++)
        {
            GameObject fx = Instantiate(fxDiamond, from, Quaternion.identity);
            fx.transform.DOMove(to, 1f).SetDelay(i * 0.2f).OnComplete(() =>
            {
                Destroy(fx);
                if (--left == 0)
                {
                    onDone();
                }
            });
        }
    }
}

public static class ActionManagerExtension
{
    public static void PostActionEvent(this GameActionManager manager, ActionEnums.ActionID id, object data)
    {
        manager.Listeners?.Invoke(id, data);
    }
}

public static class ActionEnums
{
    public enum ActionID { RefreshUIDiamonds }
}

public static class Vector
{
    public static readonly Vector3 Vector3Zero = Vector3.zero;
}

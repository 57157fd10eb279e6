using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public Image gunImage;

    /// <summary>
    /// Shows the chosen gun's sprite.
    /// </summary>
    public void ChangeSprite(Sprite sprite, int level)
    {
        gunImage.sprite = sprite;
    }
}

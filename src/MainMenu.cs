/*
 * Drives the main menu. It switches between the menu and level-selection panels, and it numbers
 * and locks the level buttons from saved unlock flags. Clicking a level loads the scene named
 * after that button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MainMenu : MonoBehaviour {

    public RectTransform Menu;
    public RectTransform LevelSelection;
    public GameObject LevelParent;
    // Use this for initialization
    void Start() {
        Menu.gameObject.SetActive(true);
        LevelSelection.gameObject.SetActive(false);
        // Setting "Level0" unlocks the first button. Button i reads key "Level"+i but is named
        // "Level"+(i+1), so the second button, named Level2, checks "Level1".
        PlayerPrefs.SetInt("Level0", 1);
        for (int i = 0; i < LevelParent.transform.childCount; i++) {
            LevelParent.transform.GetChild(i).name = "Level" + (i + 1);
            LevelParent.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = "" + (i + 1);
            if (PlayerPrefs.GetInt("Level" + i) > 0)
            {
                // Child 1 is hidden on unlocked buttons and shown on locked ones.
                LevelParent.transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
                LevelParent.transform.GetChild(i).GetComponent<Button>().interactable = true;
            }
            else
            {
                LevelParent.transform.GetChild(i).GetComponent<Button>().interactable = false;
                LevelParent.transform.GetChild(i).GetChild(1).gameObject.SetActive(true);
            }
        }
    }
    // Update is called once per frame
    void Update() {

    }

    public void PlayButton() {
        LevelSelection.gameObject.SetActive(true);
        Menu.gameObject.SetActive(false);

    }
    public void BackButton() {
        LevelSelection.gameObject.SetActive(false);
        Menu.gameObject.SetActive(true);
    }
    public void LevelPlay() {

        // The scene name comes from the clicked button's name set in Start, such as Level3 for the
        // third button.
        SceneManager.LoadScene(EventSystem.current.currentSelectedGameObject.name);

    }

    public void Privacy() {
        // Opens the privacy page outside the game.
        Application.OpenURL("https://game-privacy.example");
    }
}

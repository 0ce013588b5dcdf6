/*
 * Scene navigation for menu buttons: each public method loads one scene by name, and these names
 * must match scenes in the build. Update also sends the Escape key to LoadLevelMenu, so Escape
 * returns to the menu scene from any scene that holds this component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    void Start()
    {
       
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            LoadLevelMenu();
        }
    }

    public void LoadMainMenu()
    {
        SceneManager.LoadScene("Start_Menü");
    }

    public void LoadLevelMenu()
    {
        SceneManager.LoadScene("Start_Menü");
    }

    public void LoadOptions()
    {
        SceneManager.LoadScene("Options");
    }

    public void LoadInfo()
    {
        SceneManager.LoadScene("Info");
    }

    public void LoadLevel1()
    {
        SceneManager.LoadScene("Level_1");
    }
    
    public void LoadLevel2()
    {
        SceneManager.LoadScene("Level_2");
    }

    public void LoadLevel3()
    {
        SceneManager.LoadScene("Level_3");
    }

    public void LoadWinning()
    {
        SceneManager.LoadScene("Winning_Scene");
    }

    public void QuitGame()
    {
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }
}

/*
 * Start-menu buttons: PlayGame loads Game_SplitBlobs, and QuitGame logs, then exits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Start_Menu : MonoBehaviour
{
    public void PlayGame()
    {
        SceneManager.LoadScene("Game_SplitBlobs");
    }
    public void QuitGame()
    {
        Debug.Log("QUIT!");
        Application.Quit();
    }
}

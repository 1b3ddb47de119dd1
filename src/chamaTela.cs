/*
 * Loads a named scene, or deletes every saved PlayerPrefs key and value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class chamaTela : MonoBehaviour
{

    public void carregaCena(string nomeCena)
    {
        SceneManager.LoadScene(nomeCena);
    }

    public void apagarTudo()
    {
        PlayerPrefs.DeleteAll();
    }
}

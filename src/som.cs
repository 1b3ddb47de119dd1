/*
 * Keeps this object across scene loads, plays its AudioSource only when the saved mute value is 0,
 * then loads telaInicial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class som : MonoBehaviour
{   
    public bool taTocando;
    int mute;
    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        mute = PlayerPrefs.GetInt("mute");
        if (mute == 0 && taTocando == false)
        {
            GetComponent<AudioSource>().Play();
            taTocando = true;
        }

       
        SceneManager.LoadScene("telaInicial");
    }
}

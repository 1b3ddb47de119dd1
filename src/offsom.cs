/*
 * Each mute call alternates: the first finds the object tagged som, hides it and saves mute as 1;
 * the next shows it again and saves 0.
 */
using UnityEngine;

public class offsom : MonoBehaviour
{

    bool ativado;
    public GameObject gosom;
    
    public void mute()
    {
        if (!ativado)
        {
            PlayerPrefs.SetInt("mute", 1);
            ativado = true;
            gosom = GameObject.FindGameObjectWithTag("som");
            gosom.SetActive(false);
        }
        else
        {
            gosom.SetActive(true);
            ativado = false;
            PlayerPrefs.SetInt("mute", 0);
        }
    }
}

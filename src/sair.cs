/*
 * Manages an exit panel: Escape opens it while it is hidden, and buttons close it, load a named
 * scene or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sair : MonoBehaviour
{
    public GameObject painelSair;
   
    public void Continuar()
    {
        painelSair.SetActive(false);
    }

    public void Voltar( string NomeDaTelaAnterior )
    {
        SceneManager.LoadScene( NomeDaTelaAnterior );
    }

    public void Sair()
    {
        Application.Quit();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && painelSair.activeSelf == false)
        {
            painelSair.SetActive(true);
        }
    }
}

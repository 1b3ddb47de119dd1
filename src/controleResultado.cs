/*
 * Shows the latest grade of the phase saved in idFase, with zero to three stars and a message
 * chosen from the hit count and the grade, and reloads that phase on request.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controleResultado : MonoBehaviour
{

    /// <summary>
    /// Static, so jogarNovamente uses the value read in Start.
    /// </summary>
    private static int idFase;

    public GameObject InfoEstrelas;
    public GameObject estrela1;
    public GameObject estrela2;
    public GameObject estrela3;
    public Text InfoNota;
    public Text InfoQtQuestoes;
    public Button jogarNov;
    public static int notaFinal;
    int acertos;

    // Start is called before the first frame update
    void Start()
    {
        idFase = PlayerPrefs.GetInt("idFase");
        estrela1.SetActive(false);
        estrela2.SetActive(false);
        estrela3.SetActive(false);
        notaFinal = PlayerPrefs.GetInt("notaFinalTemporaria"+ idFase.ToString());
        acertos = PlayerPrefs.GetInt("acertostemporarios" + idFase.ToString());
        InfoNota.text = notaFinal.ToString();

        // These messages stay only when no later grade branch runs; with grade 0 the zero-hits
        // text remains, while any grade from 1 to 10 replaces it.
        if (acertos == 1)
        {
            InfoQtQuestoes.text = "Você acertou apenas " + acertos.ToString() + " questão nessa fase, tente melhorar!";
        }
        else if (acertos < 1)
        {
            InfoQtQuestoes.text = "Que pena, nenhuma questão correta nessa fase. Tente novamente!";
        }
        // 10 gives three stars, 8 or 9 two, 6 or 7 one, and 5 or less none; e.g. 7 hits of 10 is
        // grade 7, one star.
        if (notaFinal == 10)
        {
            estrela1.SetActive(true);
            estrela2.SetActive(true);
            estrela3.SetActive(true);
            InfoQtQuestoes.text = "Parabéns!!!";
        }
        else if (notaFinal >= 8)
        {
            estrela1.SetActive(true);
            estrela2.SetActive(true);
            estrela3.SetActive(false);
            InfoQtQuestoes.text = "Você acertou " + acertos.ToString() + " questões nessa fase, está melhorando.";
            
        }
        else if (notaFinal >= 6)
        {
            estrela1.SetActive(true);
            estrela2.SetActive(false);
            estrela3.SetActive(false);
            InfoQtQuestoes.text = "Você acertou " + acertos.ToString() + " questões nessa fase, está melhorando.";
           
        }
        else if (notaFinal <= 5 && notaFinal > 0)
        {
            estrela1.SetActive(false);
            estrela2.SetActive(false);
            estrela3.SetActive(false);
            InfoQtQuestoes.text = "Quantidade de acertos:  " + acertos.ToString() + ". Tente acertar mais que 6 questões para adquirir estrelas ";
        }

    }
    public void jogarNovamente()
    {
        // Scene names are faseJogo plus the phase number, e.g. faseJogo3.
        SceneManager.LoadScene("faseJogo" + idFase.ToString());
    }
  
}

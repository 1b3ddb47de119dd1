/*
 * Marks a phase button with zero to three stars from that phase's latest saved grade, and loads
 * either a scene by name or the game scene of a given number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class fases: MonoBehaviour
{
    public int idFase;
     public Text texto;
    string InfoFase;
    public Button Btfase;
    public GameObject imgEstrela1;
    public GameObject imgEstrela2;
    public GameObject imgEstrela3;

    // Start is called before the first frame update
    void Start()
    {
        imgEstrela1.SetActive(false);
        imgEstrela2.SetActive(false);
        imgEstrela3.SetActive(false);

         // An unplayed phase reads 0 and matches no branch, so its stars stay hidden; 10 shows
         // three, 8 or 9 two, and 6 or 7 one.
         int nota = PlayerPrefs.GetInt("notaFinalTemporaria"+idFase.ToString());
       if (nota == 10)
       {
            imgEstrela1.SetActive(true);
            imgEstrela2.SetActive(true);
            imgEstrela3.SetActive(true);
       }
       else if (nota >= 8)
        {
            imgEstrela1.SetActive(true);
            imgEstrela2.SetActive(true);
            imgEstrela3.SetActive(false);
        }
       else if (nota >= 6)
        {
            imgEstrela1.SetActive(true);
            imgEstrela2.SetActive(false);
            imgEstrela3.SetActive(false);
        }
       else if(nota <= 5 && nota>0)
       {
            imgEstrela1.SetActive(false);
            imgEstrela2.SetActive(false);
            imgEstrela3.SetActive(false);
      }
    }

       public void faseSelecionada(string _Fase)
       {
         InfoFase = _Fase;
         SceneManager.LoadScene(InfoFase);
       }
    public void jogar(int i)
    {     
        // Stores the chosen number under NivelAtual before loading faseJogo with it, e.g. 2 loads
        // faseJogo2.
        PlayerPrefs.SetInt("NivelAtual", i);
        SceneManager.LoadScene("faseJogo" + i);
    }
}

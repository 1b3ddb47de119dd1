/*
 * Sums the three saved phase grades of one level, shows a trophy for the total, then saves the
 * level number under the nivel key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class controleNivel : MonoBehaviour
{
    public GameObject imgTrofeuOuro;
    public GameObject imgTrofeuPrata;
    public GameObject imgTrofeuBronze;
    public int nivel;
    int NotaFinal;

    private void Start()
    {
        imgTrofeuOuro.SetActive(false);
        imgTrofeuPrata.SetActive(false);
        imgTrofeuBronze.SetActive(false);

        // Keys join the prefix, the level and the phase, so level 2 reads notaFinalTemporaria21 to
        // 23; a key that was never saved counts as 0.
        NotaFinal  += PlayerPrefs.GetInt("notaFinalTemporaria"+nivel + "1");
        NotaFinal += PlayerPrefs.GetInt("notaFinalTemporaria" + nivel + "2");
        NotaFinal += PlayerPrefs.GetInt("notaFinalTemporaria" + nivel + "3");
        
        // A total of exactly 30 gives gold, 22 to 29 silver, 10 to 21 bronze, and 9 or less leaves
        // all three hidden.
        if (NotaFinal == 30)
        {
            imgTrofeuOuro.SetActive(true);
            imgTrofeuPrata.SetActive(false);
            imgTrofeuBronze.SetActive(false);
        }
        else if (NotaFinal > 21)
        {
            imgTrofeuOuro.SetActive(false);
            imgTrofeuPrata.SetActive(true);
            imgTrofeuBronze.SetActive(false);
        }
        else if( NotaFinal>9)
        {
            imgTrofeuOuro.SetActive(false);
            imgTrofeuPrata.SetActive(false);
            imgTrofeuBronze.SetActive(true);
        }
        print("Nota Final: " + NotaFinal);

        PlayerPrefs.SetInt("nivel", nivel);
    }
}

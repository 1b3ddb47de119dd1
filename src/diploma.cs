using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class diploma : MonoBehaviour
{
    public Text txtInfoDiploma;
    int NotaFinal;

    // Start is called before the first frame update
    void Start()
    {
        // The starting value comes from the NotaFinal key, which reads 0 when unset.
        NotaFinal = PlayerPrefs.GetInt("NotaFinal");
     // Adds the grades for four levels times three phases, keys notaFinalTemporaria11 to 43. Each
     // is at most 10, so the sum can reach 120 when the start is 0.
     for (int nivel = 1; nivel <= 4; nivel++)
        {
            for (int fase = 1; fase <= 3; fase++)
            {
                NotaFinal += PlayerPrefs.GetInt("notaFinalTemporaria" + nivel + fase);
            }
        }
        print("Nota Final: " + NotaFinal);
        // 120 gives Mestre, 90 to 119 Veterano, 60 to 89 Ninja, and 30 to 59 Calouro. Totals
        // below 30 give no title.
        if (NotaFinal == 120)
        {
            txtInfoDiploma.text = "Mestre";
        }
        else if (NotaFinal >= 90)
        {
            txtInfoDiploma.text = "Veterano";
        }
        else if (NotaFinal >= 60)
        {
            txtInfoDiploma.text = "Ninja";
        }
        else if (NotaFinal >= 30)
        {
            txtInfoDiploma.text = "Calouro";            
        }
    }
        
}

/*
 * Runs one quiz phase over six parallel arrays. Start shows a random question; each resposta call
 * scores the chosen alternative by comparing its text with corretas, aleatorio swaps the asked
 * question past the unasked range, and proximaPergunta draws the next one or, when none remain,
 * saves the 0 to 10 grade and hit count and loads telaResultado. The arrays are reordered in
 * place, so all six must share one order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controlePerguntasErespostas : MonoBehaviour
{ 
    public int idFase;
    public Text txtpergunta;
    public Text resposta1;
    public Text resposta2;
    public Text resposta3;
    public Text resposta4;
    public Text Inforesposta;

    public int QuantidadeQuestoes;

    public string[] perguntas;
    public string[] alternativa1;
    public string[] alternativa2;
    public string[] alternativa3;
    public string[] alternativa4;
    /// <summary>
    /// Holds the correct answer text per question; a choice scores only when its text equals this
    /// entry exactly.
    /// </summary>
    public string[] corretas;

    int idPerguntas;
    float acertos;
    /// <summary>
    /// Total question count, fixed while QuantidadeQuestoes counts down; it is a float so the grade
    /// division is not integer division.
    /// </summary>
    float questoes;
    float media;
    int notaFinal;

    // Start is called before the first frame update
    void Start()
    {   
        // Saved so the result scene can find this phase's keys.
        PlayerPrefs.SetInt("idFase", idFase);
        questoes = QuantidadeQuestoes;
        idPerguntas = Random.Range(0, QuantidadeQuestoes);
        Debug.Log(idPerguntas);
        txtpergunta.text = perguntas[idPerguntas];
        resposta1.text = alternativa1[idPerguntas];
        resposta2.text = alternativa2[idPerguntas];
        resposta3.text = alternativa3[idPerguntas];
        resposta4.text = alternativa4[idPerguntas];
        Inforesposta.text = "Pergunta 1 de " + QuantidadeQuestoes.ToString() + " questões";
    }

    void aleatorio()
    {
        string aux;
        aux = perguntas[idPerguntas];
        // Swaps the answered question with the last unasked slot in all six arrays; e.g. with 5
        // left and index 1, entries 1 and 4 trade places and the count drops to 4, so entry 4 is
        // never drawn again.
        perguntas[idPerguntas] = perguntas[QuantidadeQuestoes - 1];
        perguntas[QuantidadeQuestoes - 1] = aux;

        aux = alternativa1[idPerguntas];
        alternativa1[idPerguntas] = alternativa1[QuantidadeQuestoes - 1];
        alternativa1[QuantidadeQuestoes - 1] = aux;

        aux = alternativa2[idPerguntas];
        alternativa2[idPerguntas] = alternativa2[QuantidadeQuestoes - 1];
        alternativa2[QuantidadeQuestoes - 1] = aux;

        aux = alternativa3[idPerguntas];
        alternativa3[idPerguntas] = alternativa3[QuantidadeQuestoes - 1];
        alternativa3[QuantidadeQuestoes - 1] = aux;

        aux = alternativa4[idPerguntas];
        alternativa4[idPerguntas] = alternativa4[QuantidadeQuestoes - 1];
        alternativa4[QuantidadeQuestoes - 1] = aux;

        aux = corretas[idPerguntas];
        corretas[idPerguntas] = corretas[QuantidadeQuestoes - 1];
        corretas[QuantidadeQuestoes - 1] = aux;

        QuantidadeQuestoes--;
    }

    public void resposta(string alternativa)
    {
        print("ïd " + idPerguntas);
        if (alternativa == "1")
        {
            if (alternativa1[idPerguntas] == corretas[idPerguntas])
            {
                acertos++;
            }

        }
        else if (alternativa == "2")
        {
            if (alternativa2[idPerguntas] == corretas[idPerguntas])
            {
                acertos++;
            }
        }
        else if (alternativa == "3")
        {
            if (alternativa3[idPerguntas] == corretas[idPerguntas])
            {
                acertos++;
            }
        }
        else if (alternativa == "4")
        {
            if (alternativa4[idPerguntas] == corretas[idPerguntas])
            {
                acertos++;
            }
        }

        print("acertou" + acertos);

        // Must run before proximaPergunta, which draws from the shrunk range.
        aleatorio();
        proximaPergunta();

    }

    void proximaPergunta()
    {
        if (QuantidadeQuestoes > 0)
        {
            idPerguntas = Random.Range(0, QuantidadeQuestoes);
            Debug.Log(idPerguntas + " next");
            txtpergunta.text = perguntas[idPerguntas];
            resposta1.text = alternativa1[idPerguntas];
            resposta2.text = alternativa2[idPerguntas];
            resposta3.text = alternativa3[idPerguntas];
            resposta4.text = alternativa4[idPerguntas];
            // With 5 questions and 3 left, this shows question 3 of 5.
            Inforesposta.text = "Pergunta " + ((questoes - QuantidadeQuestoes) + 1) + " de " + questoes.ToString() + " questões";
        }
        else
        {
            // E.g. 4 hits of 5 gives 8.0 and grade 8; RoundToInt rounds halves to even, so 1 hit
            // of 4 gives 2.5 and grade 2.
            media = 10f * (acertos / questoes);
            notaFinal = Mathf.RoundToInt(media);
            // The best grade and its hits are stored only when higher than the saved one, while
            // the temporary keys below always hold the latest run.
            if (notaFinal > PlayerPrefs.GetInt("notaFinal"+ idFase.ToString()))
            {
                PlayerPrefs.SetInt("notaFinal"+ idFase.ToString(), notaFinal);
                PlayerPrefs.SetInt("acertos" + idFase.ToString(), (int)acertos);
            }
            PlayerPrefs.SetInt("notaFinalTemporaria"+ idFase.ToString(), notaFinal);
            PlayerPrefs.SetInt("acertostemporarios"+ idFase.ToString(), (int)acertos);

            SceneManager.LoadScene("telaResultado");
        }
    }
}

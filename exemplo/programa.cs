// The start program: the host's part over the stand-in for the Unity engine. It builds each
// scene's objects (what the scene files would hold), runs their scripts and passes clicks to them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class programa
{
    public static void Main()
    {
        registrarCenas();
        iniciar();
        mostrarTela();
        string linha;
        while ((linha = Console.ReadLine()) != null)
        {
            clicar(linha);
            mostrarTela();
        }
    }

    public static void registrarCenas()
    {
        SceneManager.cenas["abertura"] = () =>
        {
            var musica = new GameObject("som") { tag = "som" };
            musica.AddComponent<AudioSource>();
            musica.AddComponent<som>();
        };
        SceneManager.cenas["telaInicial"] = () =>
        {
            objeto<chamaTela>("chamaTela");
            objeto<offsom>("offsom");
            painelSair();
        };
        for (int n = 1; n <= 4; n++)
        {
            // C# gives a for loop one shared variable, so each builder needs its own copy; without
            // it, every level builder would run after the loop had ended and see n = 5.
            int nivel = n;
            SceneManager.cenas["nivel" + nivel] = () =>
            {
                var controle = objeto<controleNivel>("controleNivel");
                controle.nivel = nivel;
                controle.imgTrofeuOuro = new GameObject("trofeuOuro");
                controle.imgTrofeuPrata = new GameObject("trofeuPrata");
                controle.imgTrofeuBronze = new GameObject("trofeuBronze");
                for (int f = 1; f <= 3; f++)
                {
                    string nome = "fase" + nivel + f;
                    var fase = objeto<fases>(nome);
                    // The phase id joins level and position: level 2, phase 3 gives 23. The test
                    // keys, such as notaFinal23, and the faseJogo scene names use the same id.
                    fase.idFase = nivel * 10 + f;
                    fase.imgEstrela1 = new GameObject(nome + " estrela1");
                    fase.imgEstrela2 = new GameObject(nome + " estrela2");
                    fase.imgEstrela3 = new GameObject(nome + " estrela3");
                }
                objeto<chamaTela>("chamaTela");
                painelSair();
            };
            // idFase is declared inside the loop body, so each of the 12 faseJogo scenes (4 levels
            // × 3 phases) holds its own id, from faseJogo11 to faseJogo43.
            for (int f = 1; f <= 3; f++)
            {
                int idFase = nivel * 10 + f;
                SceneManager.cenas["faseJogo" + idFase] = () => faseJogo(idFase);
            }
        }
        SceneManager.cenas["telaResultado"] = () =>
        {
            var resultado = objeto<controleResultado>("controleResultado");
            resultado.InfoEstrelas = new GameObject("InfoEstrelas");
            resultado.estrela1 = new GameObject("estrela1");
            resultado.estrela2 = new GameObject("estrela2");
            resultado.estrela3 = new GameObject("estrela3");
            resultado.InfoNota = objeto<Text>("InfoNota");
            resultado.InfoQtQuestoes = objeto<Text>("InfoQtQuestoes");
            resultado.jogarNov = objeto<Button>("jogarNov");
            objeto<chamaTela>("chamaTela");
            painelSair();
        };
        SceneManager.cenas["telaDiploma"] = () =>
        {
            objeto<diploma>("diploma").txtInfoDiploma = objeto<Text>("txtInfoDiploma");
            objeto<chamaTela>("chamaTela");
            painelSair();
        };
    }

    /// <summary>
    /// Every phase gets the same three questions, and only idFase differs. The arrays are parallel:
    /// index i of perguntas goes with index i of each alternativa array and of corretas. The tests
    /// find the right answer by that index.
    /// </summary>
    static void faseJogo(int idFase)
    {
        var quiz = objeto<controlePerguntasErespostas>("controlePerguntasErespostas");
        quiz.idFase = idFase;
        quiz.txtpergunta = objeto<Text>("txtpergunta");
        quiz.resposta1 = objeto<Text>("resposta1");
        quiz.resposta2 = objeto<Text>("resposta2");
        quiz.resposta3 = objeto<Text>("resposta3");
        quiz.resposta4 = objeto<Text>("resposta4");
        quiz.Inforesposta = objeto<Text>("Inforesposta");
        quiz.QuantidadeQuestoes = 3;
        quiz.perguntas = new[] { "Quanto é 2 + 2?", "Qual é a capital do Brasil?", "Quantos lados tem um triângulo?" };
        quiz.alternativa1 = new[] { "3", "Salvador", "3" };
        quiz.alternativa2 = new[] { "4", "Brasília", "4" };
        quiz.alternativa3 = new[] { "5", "São Paulo", "5" };
        quiz.alternativa4 = new[] { "22", "Rio de Janeiro", "6" };
        quiz.corretas = new[] { "4", "Brasília", "3" };
        objeto<chamaTela>("chamaTela");
        painelSair();
    }

    /// <summary>
    /// The GameObject constructor adds the object to SceneManager.objetos, and AddComponent runs
    /// Awake at once. Fields the caller sets on the returned component are therefore in place after
    /// Awake but before Start, which carregarPedidos calls once the builder returns.
    /// </summary>
    static T objeto<T>(string nome) where T : Component, new()
    {
        return new GameObject(nome).AddComponent<T>();
    }

    static void painelSair()
    {
        // The panel starts inactive, so Update skips it and mostrarTela does not list it until a
        // script turns it on.
        var painel = new GameObject("painelSair");
        painel.SetActive(false);
        objeto<sair>("sair").painelSair = painel;
    }

    /// <summary>
    /// LoadScene only queues the name, so carregarPedidos builds abertura. A load that abertura's
    /// Start asks for waits for the next frame, and the keyless quadro call runs it; the tests
    /// expect telaInicial once this returns.
    /// </summary>
    public static void iniciar()
    {
        SceneManager.LoadScene("abertura");
        SceneManager.carregarPedidos();
        SceneManager.quadro(null);
    }

    /// <summary>
    /// This covers every script on every listed object, active or not, including objects kept
    /// across loads.
    /// </summary>
    static IEnumerable<MonoBehaviour> scripts()
    {
        return SceneManager.objetos.SelectMany(o => o.componentes).OfType<MonoBehaviour>();
    }

    /// <summary>
    /// DeclaredOnly keeps just the public instance methods the script class itself declares, so
    /// inherited members such as GetComponent are not clickable.
    /// </summary>
    static MethodInfo[] cliques(MonoBehaviour script)
    {
        return script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
    }

    // A line is a click: a public method of a script in the scene shown and its argument, or Escape.
    public static void clicar(string linha)
    {
        // Splitting into at most two parts keeps the whole rest of the line as one argument:
        // "jogar 43" gives "jogar" and "43".
        string[] partes = linha.Trim().Split(' ', 2);
        KeyCode? tecla = null;
        if (partes[0] == "Escape")
        {
            tecla = KeyCode.Escape;
        }
        else
        {
            // If several scripts declare the same name, the script on the earliest object in the
            // scene list wins.
            var script = scripts().FirstOrDefault(s => cliques(s).Any(m => m.Name == partes[0]));
            if (script == null)
            {
                Console.WriteLine("Não há o clique \"" + partes[0] + "\" nesta tela.");
                return;
            }
            var metodo = cliques(script).First(m => m.Name == partes[0]);
            object[] argumentos;
            try
            {
                // Every parameter receives the same single argument through Convert.ChangeType, so
                // "43" becomes 43 for an int. A missing argument passes null, which fails for
                // value types; both that and unparsable text land in the catch.
                argumentos = metodo.GetParameters().Select(p => Convert.ChangeType(partes.Length > 1 ? partes[1] : null, p.ParameterType)).ToArray();
            }
            catch (Exception)
            {
                Console.WriteLine("Argumento inválido para " + metodo.Name + ".");
                return;
            }
            metodo.Invoke(script, argumentos);
        }
        // Escape calls no method. Update only sees it through Input.GetKeyDown during this one
        // frame, and the frame also carries out any load the clicked method asked for.
        SceneManager.quadro(tecla);
    }

    public static void mostrarTela()
    {
        Console.WriteLine("== " + SceneManager.cenaAtual);
        foreach (var objeto in SceneManager.objetos.Where(o => o.activeSelf))
        {
            var texto = objeto.GetComponent<Text>();
            Console.WriteLine("  " + objeto.name + (texto != null ? ": " + texto.text : ""));
        }
        var musica = GameObject.FindGameObjectWithTag("som");
        // Deactivating the tagged object hides it from FindGameObjectWithTag, so a muted game
        // shows "parada" even if its AudioSource still says it is playing.
        Console.WriteLine("música: " + (musica != null && musica.GetComponent<AudioSource>().isPlaying ? "tocando" : "parada"));
        // Distinct lists a name once even when several scripts declare it, though clicar only ever
        // calls the first of them.
        var nomes = scripts().SelectMany(cliques).Select(m => m.Name + string.Concat(m.GetParameters().Select(p => " <" + p.Name + ">")));
        Console.WriteLine("cliques: " + string.Join(", ", nomes.Distinct().Append("Escape")));
    }
}

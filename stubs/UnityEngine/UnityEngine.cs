// A stand-in for the Unity engine, not the engine: the members that src/ calls, with Unity's own
// names, and a small scene loop that the host drives. No rendering, no sound device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public static void DontDestroyOnLoad(Object target)
        {
            var objeto = target as GameObject ?? ((Component)target).gameObject;
            objeto.mantido = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // Calls a script's own method by name, private ones too, as the engine does.
        internal void chamar(string metodo)
        {
            GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public bool mantido;
        public List<Component> componentes = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objetos.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var componente = new T { gameObject = this };
            componentes.Add(componente);
            componente.chamar("Awake");
            return componente;
        }

        public T GetComponent<T>()
        {
            return componentes.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return SceneManager.objetos.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    // Int keys kept in a plain text file in the current directory, one "key=value" a line.
    public static class PlayerPrefs
    {
        public static string arquivo = "PlayerPrefs.txt";

        static Dictionary<string, int> ler()
        {
            var valores = new Dictionary<string, int>();
            foreach (var linha in File.Exists(arquivo) ? File.ReadAllLines(arquivo) : new string[0])
            {
                int separador = linha.LastIndexOf('=');
                valores[linha.Substring(0, separador)] = int.Parse(linha.Substring(separador + 1));
            }
            return valores;
        }

        public static int GetInt(string key)
        {
            return ler().TryGetValue(key, out int valor) ? valor : 0;
        }

        public static void SetInt(string key, int value)
        {
            var valores = ler();
            valores[key] = value;
            File.WriteAllLines(arquivo, valores.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            File.Delete(arquivo);
        }
    }

    public static class Random
    {
        static System.Random gerador = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return gerador.Next(minInclusive, maxExclusive);
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f, MidpointRounding.ToEven);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        // The key that the host pressed for the frame being run.
        public static KeyCode? teclaDoQuadro;

        public static bool GetKeyDown(KeyCode key)
        {
            return teclaDoQuadro == key;
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Environment.Exit(0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host registers a builder for each scene name.
        public static Dictionary<string, Action> cenas = new Dictionary<string, Action>();
        public static List<GameObject> objetos = new List<GameObject>();
        public static string cenaAtual;
        static Queue<string> pedidos = new Queue<string>();

        public static void LoadScene(string sceneName)
        {
            pedidos.Enqueue(sceneName);
        }

        // Carries out the loads asked for, in turn. Loads asked for by a new scene's Start wait for
        // the next frame.
        public static void carregarPedidos()
        {
            for (int n = pedidos.Count; n > 0; n--)
            {
                string nome = pedidos.Dequeue();
                if (!cenas.TryGetValue(nome, out Action construir))
                {
                    Debug.Log("Cena desconhecida: " + nome);
                    continue;
                }
                objetos.RemoveAll(o => !o.mantido);
                int antigos = objetos.Count;
                cenaAtual = nome;
                construir();
                foreach (var script in objetos.Skip(antigos).SelectMany(o => o.componentes).ToList())
                {
                    script.chamar("Start");
                }
            }
        }

        // One frame: Update on the active scripts, with the key pressed, then the loads. There is no
        // physics step.
        public static void quadro(KeyCode? tecla)
        {
            Input.teclaDoQuadro = tecla;
            foreach (var script in objetos.Where(o => o.activeSelf).SelectMany(o => o.componentes).ToList())
            {
                script.chamar("Update");
            }
            Input.teclaDoQuadro = null;
            carregarPedidos();
        }
    }
}

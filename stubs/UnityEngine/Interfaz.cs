// Stand-in for the game engine's GUI (UnityEngine): GUIText and GUITexture with HitTest, and the
// immediate-mode GUI, which records what each OnGUI pass draws so the host can show it. Text fields
// and sliders return what the host typed or slid for that control, else the value passed in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { public int width = 64, height = 64; }
    public class Texture2D : Texture { }

    public class GUIElement : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        /// <summary>The screen rectangle: the position in viewport units times the screen size, plus the
        /// pixel inset, widened by the scale times the screen size.</summary>
        public virtual Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            float ancho = s.x * Screen.width, alto = s.y * Screen.height;
            return new Rect(p.x * Screen.width - ancho / 2, p.y * Screen.height - alto / 2, ancho, alto);
        }

        public bool HitTest(Vector3 punto) { return GetScreenRect().Contains(punto); }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Vector2 pixelOffset;
        public int fontSize;
        public Material material = new Material();
        public GUIText() { color = Color.white; }
    }

    public class GUITexture : GUIElement
    {
        public Rect pixelInset;
        public Texture texture;

        public override Rect GetScreenRect()
        {
            Rect r = base.GetScreenRect();
            return new Rect(r.x + pixelInset.x, r.y + pixelInset.y, r.width + pixelInset.width, r.height + pixelInset.height);
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class RectOffset { public int left, right, top, bottom; }
    public class GUIStyleState { public Color textColor = Color.white; public Texture2D background; }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public RectOffset margin = new RectOffset();
        public GUIStyleState normal = new GUIStyleState();
        public float fixedWidth, fixedHeight;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle textField = new GUIStyle();
        public GUIStyle button = new GUIStyle();
        public GUIStyle horizontalSlider = new GUIStyle();
        public GUIStyle horizontalSliderThumb = new GUIStyle();
    }

    public class GUILayoutOption { }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = Color.white;

        /// <summary>What this frame's OnGUI passes drew, in order.</summary>
        public static readonly List<string> dibujado = new List<string>();
        /// <summary>The host's text for the N-th text field, and value for the N-th slider; used once.</summary>
        public static readonly Dictionary<int, string> textos = new Dictionary<int, string>();
        public static readonly Dictionary<int, float> deslizadores = new Dictionary<int, float>();
        private static int campo, deslizador;

        internal static void Reiniciar()
        {
            dibujado.Clear();
            campo = deslizador = 0;
            matrix = Matrix4x4.identity;
        }

        /// <summary>
        /// Records only the text: the rectangle is ignored and nothing is drawn, unlike Unity,
        /// which draws the label inside r under GUI.matrix and GUI.color.
        /// </summary>
        public static void Label(Rect r, string texto) { dibujado.Add("label: " + texto); }
        public static void DrawTexture(Rect r, Texture t) { dibujado.Add("texture: " + (t == null ? "" : t.name)); }

        internal static string TextField(string texto, int maximo)
        {
            int n = campo++;
            if (textos.TryGetValue(n, out string nuevo))
            {
                textos.Remove(n);
                texto = nuevo;
            }
            if (texto.Length > maximo) texto = texto.Substring(0, maximo);
            dibujado.Add("field " + n + ": " + texto);
            return texto;
        }

        internal static float HorizontalSlider(float valor, float izquierda, float derecha)
        {
            int n = deslizador++;
            if (deslizadores.TryGetValue(n, out float nuevo))
            {
                deslizadores.Remove(n);
                valor = nuevo;
            }
            valor = Mathf.Clamp(valor, Mathf.Min(izquierda, derecha), Mathf.Max(izquierda, derecha));
            dibujado.Add("slider " + n + ": " + valor.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + " (" + izquierda + ".." + derecha + ")");
            return valor;
        }
    }

    public static class GUILayout
    {
        public static void Label(string texto, params GUILayoutOption[] opciones) { GUI.dibujado.Add("label: " + texto); }
        public static string TextField(string texto, int maximo, params GUILayoutOption[] opciones) { return GUI.TextField(texto, maximo); }
        public static string TextField(string texto, params GUILayoutOption[] opciones) { return GUI.TextField(texto, int.MaxValue); }
        public static float HorizontalSlider(float valor, float izquierda, float derecha, params GUILayoutOption[] opciones)
        {
            return GUI.HorizontalSlider(valor, izquierda, derecha);
        }
        /// <summary>
        /// BeginArea and the Begin and End group methods below do nothing, while in Unity they
        /// place the controls drawn between them.
        /// </summary>
        public static void BeginArea(Rect r) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] opciones) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] opciones) { }
        public static void EndVertical() { }
        /// <summary>
        /// Gives back the position passed in, so no scrolling ever changes it, while in Unity the
        /// returned position follows the user's scrolling.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 posicion, params GUILayoutOption[] opciones) { return posicion; }
        public static void EndScrollView() { }
        public static void Space(float pixeles) { }
        /// <summary>
        /// Width and Height drop their size and give an empty option, which the layout methods here
        /// ignore; Unity's options fix the control's width or height.
        /// </summary>
        public static GUILayoutOption Width(float ancho) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float alto) { return new GUILayoutOption(); }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angulo, Vector2 pivote)
        {
            Vector3 p = pivote;
            GUI.matrix = Matrix4x4.TRS(p, Quaternion.identity, Vector3.one) * Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angulo), Vector3.one)
                * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
        }
    }
}

// Stand-in for the game engine's web requests (UnityEngine.WWW and WWWForm): a real HTTP POST of the
// form's fields (a GET without a form) through HttpClient, which follows the standard proxy setting.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();
        public void AddField(string nombre, string valor) { campos.Add(new KeyValuePair<string, string>(nombre, valor)); }
        public void AddField(string nombre, int valor) { AddField(nombre, valor.ToString()); }
    }

    public class WWW
    {
        private readonly Task<string> peticion;
        private string fallo;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            peticion = Enviar(url, form);
        }

        private async Task<string> Enviar(string direccion, WWWForm form)
        {
            using (HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
            {
                HttpResponseMessage r = form == null ? await cliente.GetAsync(direccion)
                    : await cliente.PostAsync(direccion, new FormUrlEncodedContent(form.campos));
                string cuerpo = await r.Content.ReadAsStringAsync();
                if (!r.IsSuccessStatusCode) fallo = (int)r.StatusCode + " " + r.ReasonPhrase;
                return cuerpo;
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return peticion.IsCompleted; } }

        /// <summary>The game's time stands still while the reply is on its way.</summary>
        internal void Esperar()
        {
            try { peticion.Wait(TimeSpan.FromSeconds(15)); } catch (AggregateException) { }
        }

        public string text { get { return peticion.IsCompletedSuccessfully ? peticion.Result : ""; } }

        public string error
        {
            get
            {
                if (!peticion.IsCompleted) return null;
                if (peticion.IsFaulted) return peticion.Exception.GetBaseException().Message;
                return fallo;
            }
        }
    }
}

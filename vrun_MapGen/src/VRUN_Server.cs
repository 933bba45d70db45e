using System;
using System.IO;
using System.Net;
using System.Text;

namespace VRUN
{
    /// <summary>
    /// Local web server used while the read path is %OFFLINE%: GET /randommap answers a freshly
    /// generated map, any other GET /path the file of that path under the designer's write path.
    /// </summary>
    public class VRUN_Server
    {
        public static VRUN_Server singleVrunServer = null;

        private HttpListener listener = new HttpListener();

        public VRUN_Server(int port)
        {
            // The designer's tests write testlevel.txt into this folder.
            Directory.CreateDirectory(VRUN_Core.coreForm.WebServerWritePath);
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context = listener.EndGetContext(result);
            listener.BeginGetContext(OnRequest, null);

            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
            // The designer's text boxes and the generator belong to its thread.
            byte[] body = (byte[])VRUN_Core.coreForm.Invoke(new Func<string, byte[]>(Answer), path);
            if (body == null)
                context.Response.StatusCode = 404;
            else
                context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private byte[] Answer(string path)
        {
            if (path == "randommap")
                return Encoding.UTF8.GetBytes(VRUN_Core.coreForm.fetchOneRandomMap());

            string file = Path.Combine(VRUN_Core.coreForm.WebServerWritePath, path);
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }
    }
}

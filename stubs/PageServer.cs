// A stand-in for the server of the player's page: keeps each photo POSTed to /upload?userID=..&id=..
// as uploads/<userID>_<id>.png.
using System.IO;
using System.Net;
using System.Threading.Tasks;
public static class PageServer {
	public static void Start(string domain) {
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(domain + "/");
		listener.Start();
		Task.Run(() => {
			while(true) {
				HttpListenerContext context = listener.GetContext();
				Directory.CreateDirectory("uploads");
				using(FileStream file = File.Create("uploads/" + context.Request.QueryString["userID"] + "_" + context.Request.QueryString["id"] + ".png")) {
					context.Request.InputStream.CopyTo(file);
				}
				context.Response.Close();
			}
		});
	}
}

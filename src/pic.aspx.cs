/*
 * Fetches an image from a fixed image host, named by the "img" query value or a default path,
 * re-encodes it as JPEG and writes it to the response; a download or decoding failure sets status
 * 404 instead.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class game_pic : System.Web.UI.Page, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string url;
        string img = Request.QueryString["img"];
        // An empty or missing value falls back to the default logo; for example, img=a/b.png
        // fetches the host's a/b.png.
        if (img != "" && img != null)
        {
            url = "http://img.gamecdn.example/" + img;
        }
        else
        {
            url = "http://img.gamecdn.example/flashlogo/2008/10/29/3.jpg";
        }

        Response.ContentType = "image/JPEG";
        try
        {
            System.Net.WebClient client = new System.Net.WebClient();

            System.Drawing.Image source = System.Drawing.Image.FromStream(new System.IO.MemoryStream(client.DownloadData(url)));
            // Copying into a new Bitmap lets the decoded source be disposed before saving.
            System.Drawing.Bitmap image =
                new System.Drawing.Bitmap(source);
            source.Dispose();

            image.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Jpeg);

            image.Dispose();

            client.Dispose();
        }
        catch
        {
            Response.StatusCode = 404;
        }
        // Ends the response so no page markup follows the image bytes.
        Response.End();

    }
}

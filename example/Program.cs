using System;
using System.IO;
using System.Windows;

namespace TorveNex.Example
{
    public class Sample
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }

    /// <summary>
    /// Calls each job of TorveNex once and prints what came back.
    /// With the plugin web server's base URL as its argument, it calls the web jobs too.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Parse takes "x y" and ParsePoint2 takes "[x,y]"; text that is not a point gives 0,0.
            Console.WriteLine("Point1.Parse(\"3 4\"): " + Point1.Parse("3 4"));
            Console.WriteLine("Point1.ParsePoint2(\"[1.5,2]\"): " + Point1.ParsePoint2("[1.5,2]"));
            // For a width of 100, a height of 50 and 8 points, the tests give (50,50), (100,25),
            // (50,0) and (0,25) at indexes 0, 2, 4 and 6.
            Console.WriteLine("GetEllipsePoint(100, 50, 8): " + string.Join(" ", MathClass.GetEllipsePoint(100, 50, 8)));
            // The two ends come first, then the inner cut points: 0,0 10,10 2,2 4,4 6,6 8,8.
            Console.WriteLine("GetLinePoints(0,0 to 10,10, 4): " + string.Join(" ", MathClass.GetLinePoints(new Point(0, 0), new Point(10, 10), 4)));
            Api.REct rect = new Api.REct { Left = 0, Top = 0, Right = 10, Bottom = 10 };
            Console.WriteLine("PointIsAtRect(5,5 in 0,0-10,10): " + MathClass.PointIsAtRect(new Point(5, 5), rect));
            Console.WriteLine("GetPoint4CenterPoint: " + MathClass.GetPoint4CenterPoint("[0,0]", "[10,0]", "[10,10]", "[0,10]"));
            // A turn of 90 about the centre 5,5 moves [0,0] to 10,0.
            Console.WriteLine("RotatePoint4(90): " + string.Join(" ", MathClass.RotatePoint4("[0,0]", "[10,0]", "[10,10]", "[0,10]", 90)));

            string secret = jiajiemi.JiaString("hello TorveNex");
            Console.WriteLine("JiaString: " + secret + "  JieString: " + jiajiemi.JieString(secret));
            // The .jia, .jie and .ini files are named by appending to this temp file's name.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "file text");
            jiajiemi.JiaFile(file, file + ".jia");
            jiajiemi.JieFile(file + ".jia", file + ".jie");
            Console.WriteLine("JiaFile then JieFile: " + File.ReadAllText(file + ".jie"));

            // Load must run before the JSON calls. Loading from a folder without the library makes
            // SerializeObject give an empty string.
            JsonClass.Load(JsonClass.appPath);
            string json = JsonClass.SerializeObject(new Sample { Name = "box", Count = 3 });
            Sample one = JsonClass.DeserializeObject<Sample>(json);
            Sample two = (Sample)JsonClass.DeserializeObject(json, typeof(Sample));
            Console.WriteLine("SerializeObject: " + json);
            Console.WriteLine("DeserializeObject<T>: " + one.Name + " " + one.Count + "  DeserializeObject(json, type): " + two.Name + " " + two.Count);

            Ini.SetIni(file + ".ini", "window", "title", "TorveNex");
            Console.WriteLine("GetIni: " + Ini.GetIni(file + ".ini", "window", "title"));
            // The move is relative, so the printed position is the earlier position plus 30,40.
            MouseEvent.mouse_event(MouseEvent.MOUSEEVENTF_MOVE, 30, 40, 0, 0);
            MouseEvent.PoinT cursor;
            MouseEvent.GetCursorPos(out cursor);
            Console.WriteLine("GetCursorPos after a move of 30,40: " + cursor.X + "," + cursor.Y);
            KeyboardEvent.F10();
            Console.WriteLine("F10 pressed");

            // The base URL must end with "/" because the paths below are appended to it directly.
            if (args.Length > 0)
            {
                HttpPost.WWWs = args[0];
                HttpPost.asmx = HttpPost.WWWs + "SucaiHandler.asmx";
                // The proxy URL carries the whole service URL as its query, so asmx must be set
                // first.
                HttpPost.AddUseTime_html = HttpPost.WWWs + "web/DotNet/proxy.ashx?" + HttpPost.asmx + "/AddUseTime";
                string form = "key1=k&openId=o&date=2&unit=day&GetOrSet=set";
                // With one argument the form goes in the query string and the raw XML comes back.
                // With two it is posted and only the value inside the XML comes back.
                Console.WriteLine("HttpPostWebService(GET): " + HttpPost.HttpPostWebService(HttpPost.asmx + "/AddUseTime?" + form));
                Console.WriteLine("HttpPostWebService(POST): " + HttpPost.HttpPostWebService(HttpPost.AddUseTime_html, form));
                Console.WriteLine("HttpPostWebService1: " + HttpPost.HttpPostWebService1(HttpPost.AddUseTime_html, form));
                Console.WriteLine("HttpConnect1: " + HttpPost.HttpConnect1(HttpPost.AddUseTime_html));
                Console.WriteLine("HttpConnect2: " + HttpPost.HttpConnect2(HttpPost.AddUseTime_html));
                Console.WriteLine("HttpConnect3: " + HttpPost.HttpConnect3(HttpPost.AddUseTime_html));
                Console.WriteLine("InvokeWebService: " + HttpPost.WebServiceHelper.InvokeWebService(HttpPost.asmx, "AddUseTime", new object[] { "k", "o", 2, "day", "set" }));
            }
        }
    }
}

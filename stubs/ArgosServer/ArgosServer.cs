// Stands in for the Argos processing centre's telnet server, so the telnet download of elteMex
// can be run without the real centre. It accepts one user name and password and answers
// PRV,<program>,DS,<day>[/<hour>], requests from an archive in the Argos DS listing form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ArgosServer
{
    /// <summary>
    /// One DS record: the fix line and the indented message lines under it, kept as written.
    /// </summary>
    class DsRecord
    {
        public string Program;
        public DateTime Date = DateTime.MinValue;  // fix date, else the first message date (UTC)
        public List<string> Lines = new List<string>();
    }

    class Program
    {
        const string Prompt = "ARGOS READY\r\n/";
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        static string userName;
        static string passWord;
        static List<DsRecord> records;
        static DateTime lastAccess = DateTime.UtcNow;
        static readonly object accessLock = new object();
        static volatile bool stopping;

        static int Main(string[] args)
        {
            int port = 23;
            int first = 0;
            if (args.Length == 4 && int.TryParse(args[0], out port) && port > 0 && port < 65536)
                first = 1;
            else if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: ArgosServer.exe [port] <username> <password> <ds-archive>");
                return 2;
            }
            else
                port = 23;

            userName = args[first];
            passWord = args[first + 1];
            try
            {
                records = LoadArchive(args[first + 2]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot read " + args[first + 2] + ": " + e.Message);
                return 1;
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.CancelKeyPress += delegate (object sender, ConsoleCancelEventArgs e)
            {
                e.Cancel = true;
                stopping = true;
            };
            Console.WriteLine("Argos stand-in listening on 127.0.0.1:" + port + ", " + records.Count
                + " records from " + args[first + 2] + " (Ctrl+C stops)");

            while (!stopping)
            {
                if (!listener.Pending())
                {
                    Thread.Sleep(100);
                    continue;
                }
                TcpClient client = listener.AcceptTcpClient();
                Thread t = new Thread(() => Serve(client));
                t.IsBackground = true;
                t.Start();
            }
            listener.Stop();
            Console.WriteLine("stopped");
            return 0;
        }

        /// <summary>
        /// A line starting with a number in column 0 opens a record; indented lines belong to the
        /// open record. Any other line closes it.
        /// </summary>
        static List<DsRecord> LoadArchive(string path)
        {
            List<DsRecord> list = new List<DsRecord>();
            DsRecord current = null;
            foreach (string raw in File.ReadAllLines(path, Latin1))
            {
                string line = raw.TrimEnd();
                if (line.Length == 0)
                    continue;
                string[] words = line.Split(new char[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (!char.IsWhiteSpace(line[0]))
                {
                    current = null;
                    long number;
                    if (words.Length >= 2 && long.TryParse(words[0], NumberStyles.None, CultureInfo.InvariantCulture, out number))
                    {
                        // program, platform, lines, sensors, satellite, class, date, time, ...
                        current = new DsRecord();
                        current.Program = words[0];
                        if (words.Length >= 8)
                            current.Date = ParseDate(words[6], words[7]);
                        current.Lines.Add(line);
                        list.Add(current);
                    }
                }
                else if (current != null)
                {
                    current.Lines.Add(line);
                    if (current.Date == DateTime.MinValue && words.Length >= 2)
                        current.Date = ParseDate(words[0], words[1]);
                }
            }
            return list;
        }

        static DateTime ParseDate(string date, string time)
        {
            string[] formats = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yy-MM-dd HH:mm:ss" };
            DateTime d;
            if (DateTime.TryParseExact(date + " " + time, formats, CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out d))
                return d;
            return DateTime.MinValue;
        }

        static void Serve(TcpClient client)
        {
            string who = client.Client.RemoteEndPoint.ToString();
            Console.WriteLine(who + " connected");
            try
            {
                using (client)
                {
                    client.NoDelay = true;
                    client.ReceiveTimeout = 600000;
                    NetworkStream stream = client.GetStream();

                    Send(stream, "Username:");
                    string name = ReadLine(stream);
                    if (name == null)
                        return;
                    Send(stream, "Password:");
                    string pass = ReadLine(stream);
                    if (pass == null)
                        return;
                    if (name.Trim() != userName || pass.Trim() != passWord)
                    {
                        Console.WriteLine(who + " refused user '" + name.Trim() + "'");
                        Send(stream, "\r\nLogin failure\r\n");
                        return;
                    }

                    DateTime now = DateTime.UtcNow;
                    DateTime previous;
                    lock (accessLock)
                    {
                        previous = lastAccess;
                        lastAccess = now;
                    }
                    Console.WriteLine(who + " logged in as " + userName);
                    Send(stream, "\r\nLOGIN AT " + Stamp(now) + "  LAST ACCESS AT " + Stamp(previous) + " UTC\r\n" + Prompt);

                    string line;
                    while ((line = ReadLine(stream)) != null)
                    {
                        string command = line.Trim();
                        if (command.StartsWith("PRV", StringComparison.OrdinalIgnoreCase))
                        {
                            Console.WriteLine(who + " " + command);
                            Send(stream, command + "\r\n" + AnswerPrv(command) + Prompt);
                        }
                        else
                            Send(stream, Prompt);
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is SocketException || e is ObjectDisposedException))
                    Console.WriteLine(who + " error: " + e.Message);
            }
            finally
            {
                Console.WriteLine(who + " closed");
            }
        }

        /// <summary>
        /// The Argos day starts at 08:00 GMT, so day D hour H starts at D 08:00 GMT plus H hours.
        /// A day after today lies in the previous year. An empty program selects every program.
        /// </summary>
        static string AnswerPrv(string command)
        {
            string[] parts = command.Split(',');
            if (parts.Length < 4 || string.Compare(parts[2].Trim(), "DS", true) != 0)
                return "INVALID REQUEST\r\n";
            string[] dayHour = parts[3].Trim().Split('/');
            int day, hour = 0;
            if (!int.TryParse(dayHour[0], out day) || day < 1 || day > 366
                || (dayHour.Length > 1 && (!int.TryParse(dayHour[1], out hour) || hour < 0 || hour > 23)))
                return "INVALID REQUEST\r\n";

            DateTime today = DateTime.UtcNow;
            int year = day > today.DayOfYear ? today.Year - 1 : today.Year;
            DateTime start = new DateTime(year, 1, 1, 8, 0, 0, DateTimeKind.Utc).AddDays(day - 1).AddHours(hour);
            string program = parts[1].Trim().TrimStart('0');

            StringBuilder sb = new StringBuilder();
            int count = 0;
            foreach (DsRecord r in records)
            {
                if ((parts[1].Trim().Length == 0 || r.Program.TrimStart('0') == program) && r.Date >= start)
                {
                    foreach (string l in r.Lines)
                        sb.Append(l).Append("\r\n");
                    count++;
                }
            }
            Console.WriteLine("  from " + start.ToString("yyyy-MM-dd HH:mm") + " GMT: " + count + " records");
            return count > 0 ? sb.ToString() : "no data\r\n";
        }

        static string Stamp(DateTime t)
        {
            return t.DayOfYear.ToString("000") + "/" + t.ToString("HHmm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Each reply is one write, so the client gets each prompt with the text before it.
        /// </summary>
        static void Send(NetworkStream stream, string text)
        {
            byte[] bytes = Latin1.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Reads up to LF, dropping CR, NUL and telnet IAC sequences. Null when the client left.
        /// </summary>
        static string ReadLine(NetworkStream stream)
        {
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0)
                    return null;
                if (b == '\n')
                    return sb.ToString();
                if (b == 255)
                {
                    int verb = stream.ReadByte();
                    if (verb >= 251 && verb <= 254)
                        stream.ReadByte();
                    else if (verb == 250)
                    {
                        int prev = 0, c;
                        while ((c = stream.ReadByte()) >= 0 && !(prev == 255 && c == 240))
                            prev = c;
                    }
                    else if (verb == 255)
                        sb.Append((char)255);
                    continue;
                }
                if (b != '\r' && b != 0 && sb.Length < 4096)
                    sb.Append((char)b);
            }
        }
    }
}

// Stand-in for SQL Server, which can't be had here. It speaks the part of the TDS protocol that the library's
// System.Data.SqlClient sends (pre-login without encryption, LOGIN7, SQL batches and RPC calls of sp_executesql
// with NVARCHAR parameters) and hands each statement on to MariaDB; results go back as NVARCHAR columns.
// Usage: SqlServer [tds port, 1433] [MariaDB port, 3306]; both listen on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MySqlConnector;

namespace SqlServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            uint mariaDbPort = args.Length > 1 ? uint.Parse(args[1]) : 3306;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + port + ", MariaDB on port " + mariaDbPort);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Task.Run(() => new Session(client, mariaDbPort).Run());
            }
        }
    }

    /// <summary>One client connection, with its own MariaDB connection.</summary>
    class Session
    {
        const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        const byte TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenDoneInProc = 0xFF;
        static readonly Regex Exec = new Regex(@"^\s*exec(?:ute)?\s+(?:(\w+)\.dbo\.)?(\w+)\s*(.*?)[\s;]*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        readonly TcpClient client;
        readonly Stream stream;
        readonly uint mariaDbPort;
        MySqlConnection db;

        public Session(TcpClient client, uint mariaDbPort)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.mariaDbPort = mariaDbPort;
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while ((message = ReadMessage(out type)) != null)
                    Send(Handle(type, message));
            }
            catch (IOException)
            {
            }
            finally
            {
                db?.Dispose();
                client.Dispose();
            }
        }

        /// <summary>Reads the packets of one message up to the one marked end of message.</summary>
        byte[] ReadMessage(out byte type)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            while (true)
            {
                if (stream.ReadAtLeast(header, 8, false) < 8)
                {
                    type = 0;
                    return null;
                }
                type = header[0];
                byte[] data = new byte[(header[2] << 8 | header[3]) - 8];
                stream.ReadExactly(data);
                body.Write(data);
                if ((header[1] & 0x01) != 0)
                    return body.ToArray();
            }
        }

        void Send(byte[] message)
        {
            byte packetId = 1;
            int offset = 0;
            do
            {
                int size = Math.Min(4096 - 8, message.Length - offset);
                bool last = offset + size == message.Length;
                int length = size + 8;
                stream.Write(new byte[] { Reply, (byte)(last ? 1 : 0), (byte)(length >> 8), (byte)length, 0, 0, packetId++, 0 });
                stream.Write(message, offset, size);
                offset += size;
            } while (offset < message.Length);
            stream.Flush();
        }

        byte[] Handle(byte type, byte[] message)
        {
            Tokens reply = new Tokens();
            switch (type)
            {
                case PreLogin:
                    // VERSION 15.0, ENCRYPTION not supported: the login and all that follows go in the clear.
                    return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0, 0, 0, 0, 0x02 };
                case Login7:
                    Login(message, reply);
                    break;
                case SqlBatch:
                    int start = BitConverter.ToInt32(message, 0);
                    Execute(Encoding.Unicode.GetString(message, start, message.Length - start), new List<MySqlParameter>(), reply, false);
                    break;
                case Rpc:
                    ExecuteSql(message, reply);
                    break;
                case Attention:
                    reply.Done(TokenDone, DoneAttention, 0);
                    break;
                default:
                    reply.Error(0, 16, "Not supported by the SQL Server stand-in: message type " + type);
                    reply.Done(TokenDone, DoneError, 0);
                    break;
            }
            return reply.ToArray();
        }

        /// <summary>LOGIN7: the user, the password and the database go on to MariaDB.</summary>
        void Login(byte[] message, Tokens reply)
        {
            string user = LoginString(message, 40), database = LoginString(message, 68);
            int passwordOffset = BitConverter.ToUInt16(message, 44), passwordLength = BitConverter.ToUInt16(message, 46) * 2;
            byte[] password = new byte[passwordLength];
            for (int i = 0; i < passwordLength; i++)
            {
                int b = message[passwordOffset + i] ^ 0xA5;
                password[i] = (byte)((b << 4 | b >> 4) & 0xFF);
            }
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder
            {
                Server = "127.0.0.1",
                Port = mariaDbPort,
                UserID = user,
                Password = Encoding.Unicode.GetString(password),
                Database = database,
                Pooling = false
            };
            try
            {
                db = new MySqlConnection(builder.ConnectionString);
                db.Open();
            }
            catch (MySqlException e)
            {
                reply.Error(18456, 14, "Login failed for user '" + user + "'. " + e.Message);
                reply.Done(TokenDone, DoneError, 0);
                return;
            }
            reply.EnvChange(1, Encoding.Unicode.GetBytes(database), database.Length);
            reply.EnvChange(7, Tokens.Collation, Tokens.Collation.Length);
            reply.LoginAck();
            reply.Done(TokenDone, 0, 0);
        }

        static string LoginString(byte[] message, int at)
        {
            return Encoding.Unicode.GetString(message, BitConverter.ToUInt16(message, at), BitConverter.ToUInt16(message, at + 2) * 2);
        }

        /// <summary>RPC sp_executesql: the statement, the declaration of its parameters, then their NVARCHAR values.</summary>
        void ExecuteSql(byte[] message, Tokens reply)
        {
            // The procedure name or id is skipped unread, so any RPC runs as sp_executesql: its
            // first parameter is the statement and the second, the declaration, is dropped,
            // whereas SQL Server runs the procedure that is named.
            int p = BitConverter.ToInt32(message, 0);
            int nameLength = BitConverter.ToUInt16(message, p);
            p += nameLength == 0xFFFF ? 4 : 2 + nameLength * 2;
            p += 2;
            List<MySqlParameter> values = new List<MySqlParameter>();
            while (p < message.Length)
            {
                string name = Encoding.Unicode.GetString(message, p + 1, message[p] * 2);
                p += 1 + message[p] * 2 + 1;
                // Any parameter other than an NVARCHAR of limited length is refused here, where
                // SQL Server accepts every type.
                if (message[p] != 0xE7 || BitConverter.ToUInt16(message, p + 1) == 0xFFFF)
                {
                    reply.Error(0, 16, "Not supported by the SQL Server stand-in: parameter type 0x" + message[p].ToString("X2"));
                    reply.Done(TokenDoneProc, DoneError, 0);
                    return;
                }
                p += 1 + 2 + 5;
                int length = BitConverter.ToUInt16(message, p);
                p += 2;
                string value = length == 0xFFFF ? null : Encoding.Unicode.GetString(message, p, length);
                p += length == 0xFFFF ? 0 : length;
                values.Add(new MySqlParameter(name, value));
            }
            string statement = (string)values[0].Value;
            Execute(statement, values.Skip(2).ToList(), reply, true);
        }

        /// <summary>Runs one statement on MariaDB; exec db.dbo.procedure arguments becomes CALL db.procedure(arguments).</summary>
        void Execute(string sql, List<MySqlParameter> parameters, Tokens reply, bool rpc)
        {
            byte done = rpc ? TokenDoneProc : TokenDone;
            Match exec = Exec.Match(sql);
            // Only exec or execute of a procedure, optionally as db.dbo.procedure, is rewritten,
            // with its argument text copied unchanged, e.g. "exec shop.dbo.count_rows 1, 2"
            // becomes "CALL shop.count_rows(1, 2)".
            if (exec.Success)
                sql = "CALL " + (exec.Groups[1].Success ? exec.Groups[1].Value + "." : "") + exec.Groups[2].Value + "(" + exec.Groups[3].Value + ")";
            try
            {
                using (MySqlCommand command = new MySqlCommand(sql, db))
                {
                    command.Parameters.AddRange(parameters.ToArray());
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount == 0)
                                continue;
                            reply.Columns(reader);
                            long rows = 0;
                            while (reader.Read())
                            {
                                reply.Row(reader);
                                rows++;
                            }
                            reply.Done(rpc ? TokenDoneInProc : TokenDone, DoneMore | DoneCount, rows);
                        } while (reader.NextResult());
                        reply.Done(done, DoneCount, Math.Max(reader.RecordsAffected, 0));
                    }
                }
            }
            catch (MySqlException e)
            {
                reply.Error(e.Number, 16, e.Message);
                reply.Done(done, DoneError, 0);
            }
        }
    }

    /// <summary>The tokens of one reply.</summary>
    class Tokens
    {
        /// <summary>Latin1_General, case-insensitive.</summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        readonly MemoryStream buffer = new MemoryStream();
        readonly BinaryWriter writer;

        public Tokens()
        {
            writer = new BinaryWriter(buffer, Encoding.Unicode);
        }

        public byte[] ToArray()
        {
            return buffer.ToArray();
        }

        void BVarChar(string text)
        {
            writer.Write((byte)text.Length);
            writer.Write(Encoding.Unicode.GetBytes(text));
        }

        public void EnvChange(byte type, byte[] value, int length)
        {
            writer.Write((byte)0xE3);
            writer.Write((ushort)(1 + 1 + value.Length + 1));
            writer.Write(type);
            writer.Write((byte)length);
            writer.Write(value);
            writer.Write((byte)0);
        }

        public void LoginAck()
        {
            const string name = "SQL Server stand-in";
            writer.Write((byte)0xAD);
            writer.Write((ushort)(1 + 4 + 1 + name.Length * 2 + 4));
            writer.Write((byte)1);
            writer.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(name);
            writer.Write(new byte[] { 15, 0, 0, 0 });
        }

        public void Columns(MySqlDataReader reader)
        {
            writer.Write((byte)0x81);
            writer.Write((ushort)reader.FieldCount);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                writer.Write(0u);
                writer.Write((ushort)0x0001);
                writer.Write((byte)0xE7);
                writer.Write((ushort)8000);
                writer.Write(Collation);
                BVarChar(reader.GetName(i));
            }
        }

        public void Row(MySqlDataReader reader)
        {
            writer.Write((byte)0xD1);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.IsDBNull(i))
                {
                    writer.Write((ushort)0xFFFF);
                    continue;
                }
                // Values of every type are sent as their invariant-culture text, e.g. 2.5 as
                // "2.5", where SQL Server sends the typed value.
                byte[] value = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
                writer.Write((ushort)value.Length);
                writer.Write(value);
            }
        }

        public void Done(byte token, ushort status, long rows)
        {
            writer.Write(token);
            writer.Write(status);
            writer.Write((ushort)0);
            writer.Write(rows);
        }

        public void Error(int number, byte severity, string text)
        {
            const string server = "127.0.0.1";
            writer.Write((byte)0xAA);
            writer.Write((ushort)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            writer.Write(number);
            writer.Write((byte)1);
            writer.Write(severity);
            writer.Write((ushort)text.Length);
            writer.Write(Encoding.Unicode.GetBytes(text));
            BVarChar(server);
            writer.Write((byte)0);
            writer.Write(0);
        }
    }
}

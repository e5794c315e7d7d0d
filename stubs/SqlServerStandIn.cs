// SQL Server stand-in for DataGrid_Demo: not SQL Server, and no part of the site.
// SQL Server can't be had on these machines, so this small server speaks just enough of
// SQL Server's wire protocol (TDS 7.4, no TLS) for the site's Products class over
// System.Data.SqlClient: pre-login, login, SQL batches and sp_executesql calls with
// nvarchar and int parameters. Each statement runs on a SQLite file (Mono.Data.Sqlite);
// the one rewrite is T-SQL's leading "SELECT TOP n ..." into "SELECT ... LIMIT n".
// Every result comes from SQLite; a SQLite error comes back as a SQL Server error.
// Usage: mono SqlServerStandIn.exe <database file> [port, 1433 by default]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace DataGrid_Demo.Stubs
{
    public static class SqlServerStandIn
    {
        const int PacketSize = 4096;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly Regex Top = new Regex(@"^\s*SELECT\s+TOP\s+(\d+)\s+(.*?)[\s;]*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly object Gate = new object();
        static string connectionString;

        public static void Main(string[] args)
        {
            connectionString = "Data Source=" + args[0] + ";Version=3";
            int port = args.Length > 1 ? int.Parse(args[1]) : 1433;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + port + ", data in " + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (SqliteConnection db = new SqliteConnection(connectionString))
            {
                db.Open();
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        // Only pre-login, login, batch and RPC messages get a reply here; any
                        // other type, such as an attention (cancel) request, is read and dropped,
                        // whereas SQL Server answers an attention with a DONE token carrying the
                        // attention flag.
                        if (type == 0x12)
                            Send(stream, PreLoginReply());
                        else if (type == 0x10)
                            Send(stream, LoginReply());
                        else if (type == 0x01)
                        {
                            int start = BitConverter.ToInt32(message, 0);
                            Send(stream, Execute(db, Encoding.Unicode.GetString(message, start, message.Length - start), null));
                        }
                        else if (type == 0x03)
                            Send(stream, Rpc(db, message));
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        // One request: packets of 8-byte headers, until the end-of-message status bit.
        static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFully(stream, header, 8))
                    return null;
                type = header[0];
                byte[] data = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(stream, data, data.Length))
                    return null;
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0)
                    return body.ToArray();
            }
        }

        static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
            {
                n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return false;
            }
            return true;
        }

        static void Send(Stream stream, byte[] payload)
        {
            int offset = 0;
            byte id = 1;
            do
            {
                int size = Math.Min(PacketSize - 8, payload.Length - offset);
                bool last = offset + size == payload.Length;
                byte[] packet = new byte[size + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                packet[6] = id++;
                Buffer.BlockCopy(payload, offset, packet, 8, size);
                stream.Write(packet, 0, packet.Length);
                offset += size;
            }
            while (offset < payload.Length);
        }

        static byte[] PreLoginReply()
        {
            // VERSION, ENCRYPTION (0x02: not supported), INSTOPT, THREADID (empty), MARS, terminator.
            byte[] options = { 0x00, 6, 0x01, 1, 0x02, 1, 0x03, 0, 0x04, 1 };
            byte[] data = { 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00 };
            MemoryStream reply = new MemoryStream();
            int offset = options.Length / 2 * 5 + 1;
            for (int i = 0; i < options.Length; i += 2)
            {
                reply.Write(new byte[] { options[i], (byte)(offset >> 8), (byte)offset, 0, options[i + 1] }, 0, 5);
                offset += options[i + 1];
            }
            reply.WriteByte(0xFF);
            reply.Write(data, 0, data.Length);
            return reply.ToArray();
        }

        static byte[] LoginReply()
        {
            MemoryStream reply = new MemoryStream();
            BinaryWriter w = new BinaryWriter(reply);
            w.Write((byte)0xE3); // ENVCHANGE: collation
            w.Write((ushort)8);
            w.Write((byte)7);
            w.Write((byte)5);
            w.Write(Collation);
            w.Write((byte)0);
            byte[] name = Encoding.Unicode.GetBytes("SqlServerStandIn");
            w.Write((byte)0xAD); // LOGINACK
            w.Write((ushort)(10 + name.Length));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write((byte)(name.Length / 2));
            w.Write(name);
            w.Write(new byte[] { 0x0F, 0x00, 0x07, 0xD0 });
            WriteDone(w, 0, 0);
            return reply.ToArray();
        }

        // sp_executesql: @stmt and @params unnamed, then the named parameters.
        static byte[] Rpc(SqliteConnection db, byte[] message)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(message));
            r.BaseStream.Position = r.ReadInt32();
            ushort nameLength = r.ReadUInt16();
            if (nameLength == 0xFFFF)
                r.ReadUInt16();
            else
                r.ReadBytes(nameLength * 2);
            r.ReadUInt16();
            string sql = null;
            List<SqliteParameter> parameters = new List<SqliteParameter>();
            for (int index = 0; r.BaseStream.Position < message.Length; index++)
            {
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte();
                object value = ReadValue(r);
                if (index == 0)
                    sql = (string)value;
                else if (index > 1)
                    parameters.Add(new SqliteParameter(name, value ?? DBNull.Value));
            }
            return Execute(db, sql, parameters);
        }

        static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            if (type == 0x26)
            {
                r.ReadByte();
                return r.ReadByte() == 0 ? (object)null : r.ReadInt32();
            }
            if (type == 0xE7)
            {
                r.ReadUInt16();
                r.ReadBytes(5);
                ushort length = r.ReadUInt16();
                return length == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(length));
            }
            throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        }

        static byte[] Execute(SqliteConnection db, string sql, List<SqliteParameter> parameters)
        {
            MemoryStream reply = new MemoryStream();
            BinaryWriter w = new BinaryWriter(reply);
            sql = Top.Replace(sql, "SELECT $2 LIMIT $1");
            try
            {
                // One lock shared by all connections, so statements from different clients run one
                // at a time, where SQL Server runs them side by side.
                lock (Gate)
                using (SqliteCommand cmd = new SqliteCommand(sql, db))
                {
                    if (parameters != null)
                        cmd.Parameters.AddRange(parameters.ToArray());
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.FieldCount == 0)
                        {
                            WriteDone(w, 0x10, reader.RecordsAffected);
                            return reply.ToArray();
                        }
                        List<object[]> rows = new List<object[]>();
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                        WriteResult(w, reader, rows);
                    }
                }
            }
            catch (Exception e)
            {
                reply.SetLength(0);
                WriteError(w, e.Message);
            }
            return reply.ToArray();
        }

        // Each column goes as int (Int32, as the pages cast the keys) or as nvarchar.
        static void WriteResult(BinaryWriter w, SqliteDataReader reader, List<object[]> rows)
        {
            bool[] numbers = new bool[reader.FieldCount];
            w.Write((byte)0x81); // COLMETADATA
            w.Write((ushort)numbers.Length);
            for (int i = 0; i < numbers.Length; i++)
            {
                Type type = reader.GetFieldType(i);
                foreach (object[] row in rows)
                    if (!(row[i] is DBNull))
                        type = row[i].GetType();
                numbers[i] = type == typeof(int) || type == typeof(long);
                w.Write(0u);
                // Every column is flagged nullable and carries no other metadata than its type and
                // name, whereas SQL Server takes nullability from the column's definition.
                w.Write((ushort)0x0001);
                if (numbers[i])
                {
                    w.Write((byte)0x26);
                    w.Write((byte)4);
                }
                else
                {
                    w.Write((byte)0xE7);
                    w.Write((ushort)8000);
                    w.Write(Collation);
                }
                byte[] name = Encoding.Unicode.GetBytes(reader.GetName(i));
                w.Write((byte)(name.Length / 2));
                w.Write(name);
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1); // ROW
                for (int i = 0; i < numbers.Length; i++)
                {
                    if (numbers[i] && row[i] is DBNull)
                        w.Write((byte)0);
                    else if (numbers[i])
                    {
                        w.Write((byte)4);
                        w.Write(Convert.ToInt32(row[i]));
                    }
                    else if (row[i] is DBNull)
                        w.Write((ushort)0xFFFF);
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(row[i]));
                        w.Write((ushort)text.Length);
                        w.Write(text);
                    }
                }
            }
            WriteDone(w, 0x10, rows.Count);
        }

        static void WriteError(BinaryWriter w, string message)
        {
            byte[] text = Encoding.Unicode.GetBytes(message);
            byte[] server = Encoding.Unicode.GetBytes("SqlServerStandIn");
            w.Write((byte)0xAA); // ERROR
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + server.Length + 1 + 4));
            // Every failure goes out as error 50000 with state 1 and severity 16, the SQLite
            // message as its text, whereas SQL Server sends its own number for each kind of error.
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)(text.Length / 2));
            w.Write(text);
            w.Write((byte)(server.Length / 2));
            w.Write(server);
            w.Write((byte)0);
            w.Write(1);
            WriteDone(w, 0x02, 0);
        }

        static void WriteDone(BinaryWriter w, ushort status, long count)
        {
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(count);
        }
    }
}

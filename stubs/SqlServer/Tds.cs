// Stand-in for SQL Server, not SQL Server: TDS reply tokens and RPC parameter values.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

internal enum ColType { Int, BigInt, Float, Bit, Date, Text, Binary }

internal class Tds
{
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    private static readonly DateTime Epoch = new(1900, 1, 1);

    // TYPE_INFO per ColType: INTN 4/8, FLTN 8, BITN, DATETIMN, nvarchar(max), varbinary(max).
    private static readonly byte[][] TypeInfo =
    {
        new byte[] { 0x26, 4 }, new byte[] { 0x26, 8 }, new byte[] { 0x6D, 8 }, new byte[] { 0x68, 1 },
        new byte[] { 0x6F, 8 }, new byte[] { 0xE7, 0xFF, 0xFF, 0x09, 0x04, 0xD0, 0x00, 0x34 },
        new byte[] { 0xA5, 0xFF, 0xFF },
    };

    private readonly MemoryStream ms = new();
    private readonly BinaryWriter w;
    private int lastDone = -1;

    public Tds()
    {
        w = new BinaryWriter(ms);
    }

    public void Bytes(params byte[] b) => w.Write(b);

    private void BVarChar(string s)
    {
        s = s.Length > 255 ? s[..255] : s;
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }

    // DONE (FD), DONEPROC (FE) or DONEINPROC (FF); status 0x01 MORE, 0x02 ERROR, 0x10 COUNT, 0x20 ATTN.
    public void Done(byte token, int status, int curCmd, long count)
    {
        w.Write(token);
        lastDone = (int)ms.Position;
        w.Write((ushort)status);
        w.Write((ushort)curCmd);
        w.Write(count);
    }

    public void LoginAck()
    {
        const string name = "SQL Server stand-in";
        Bytes(0xE3, 0x08, 0x00, 0x07, 0x05, 0x09, 0x04, 0xD0, 0x00, 0x34, 0x00); // ENVCHANGE collation
        w.Write((byte)0xAD);
        w.Write((ushort)(10 + name.Length * 2));
        Bytes(0x01, 0x74, 0x00, 0x00, 0x04);
        BVarChar(name);
        Bytes(16, 0, 0, 0);
        Done(0xFD, 0, 0, 0);
    }

    // ENVCHANGE 8 begin (new descriptor), 9 commit / 10 rollback (old descriptor).
    public void Transaction(byte type, long id)
    {
        Bytes(0xE3, 0x0B, 0x00, type);
        if (type == 8)
        {
            w.Write((byte)8);
            w.Write(id);
            w.Write((byte)0);
        }
        else
        {
            Bytes(0, 8);
            w.Write(id);
        }
    }

    public void Error(string message)
    {
        var body = new MemoryStream();
        var b = new BinaryWriter(body);
        b.Write(50000);
        b.Write((byte)1);
        b.Write((byte)16);
        b.Write((ushort)message.Length);
        b.Write(Encoding.Unicode.GetBytes(message));
        b.Write((ushort)0); // server and procedure names
        b.Write(1);
        w.Write((byte)0xAA);
        w.Write((ushort)body.Length);
        w.Write(body.ToArray());
    }

    public void ReturnStatus(int value)
    {
        w.Write((byte)0x79);
        w.Write(value);
    }

    public void Columns(string[] names, ColType[] types)
    {
        w.Write((byte)0x81);
        w.Write((ushort)names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            w.Write(0);
            w.Write((ushort)1); // nullable
            w.Write(TypeInfo[(int)types[i]]);
            BVarChar(names[i] ?? "");
        }
    }

    public void Row(object[] row, ColType[] types)
    {
        w.Write((byte)0xD1);
        for (int i = 0; i < row.Length; i++)
        {
            Value(row[i], types[i]);
        }
    }

    private void Value(object v, ColType t)
    {
        if (v == null)
        {
            if (t >= ColType.Text)
            {
                w.Write(ulong.MaxValue); // PLP NULL
            }
            else
            {
                w.Write((byte)0);
            }
            return;
        }
        switch (t)
        {
            case ColType.Int:
                w.Write((byte)4);
                w.Write(Convert.ToInt32(v, Inv));
                break;
            case ColType.BigInt:
                w.Write((byte)8);
                w.Write(Convert.ToInt64(v, Inv));
                break;
            case ColType.Float:
                w.Write((byte)8);
                w.Write(Convert.ToDouble(v, Inv));
                break;
            case ColType.Bit:
                w.Write((byte)1);
                w.Write(Convert.ToInt64(v, Inv) != 0);
                break;
            case ColType.Date:
                var d = Convert.ToDateTime(v, Inv);
                w.Write((byte)8);
                w.Write((d.Date - Epoch).Days);
                w.Write((uint)Math.Min(Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3), 25919999));
                break;
            default:
                var bytes = v as byte[] ?? (t == ColType.Text ? Encoding.Unicode : Encoding.UTF8).GetBytes(Convert.ToString(v, Inv));
                w.Write((ulong)bytes.Length);
                if (bytes.Length > 0)
                {
                    w.Write(bytes.Length);
                    w.Write(bytes);
                }
                w.Write(0);
                break;
        }
    }

    // The reply payload; the last DONE loses its MORE bit.
    public byte[] Finish()
    {
        if (lastDone < 0)
        {
            Done(0xFD, 0, 0, 0);
        }
        var b = ms.ToArray();
        b[lastDone] &= 0xFE;
        return b;
    }

    // Reads TYPE_INFO + value of an RPC parameter as long, double, string, byte[] or null.
    public static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        int n;
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: // INTN, BITN, FLTN, DATETIMN, GUID
                r.ReadByte();
                n = r.ReadByte();
                if (n == 0)
                {
                    return null;
                }
                if (type == 0x6D)
                {
                    return n == 4 ? r.ReadSingle() : r.ReadDouble();
                }
                if (type == 0x24)
                {
                    return new Guid(r.ReadBytes(16)).ToString();
                }
                if (type == 0x6F)
                {
                    var d = n == 4
                        ? Epoch.AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16())
                        : Epoch.AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() / 0.3));
                    return d.ToString(DateFormat, Inv);
                }
                return n switch { 1 => (long)r.ReadByte(), 2 => r.ReadInt16(), 4 => r.ReadInt32(), _ => r.ReadInt64() };
            case 0x6A: case 0x6C: // DECIMALN, NUMERICN: precision, scale, sign + magnitude
                r.ReadBytes(2);
                int scale = r.ReadByte();
                n = r.ReadByte();
                if (n == 0)
                {
                    return null;
                }
                int sign = r.ReadByte() == 1 ? 1 : -1;
                // Decimal and numeric parameters become double here, so digits beyond double
                // precision are lost, unlike SQL Server, which keeps the exact value.
                return sign * (double)new BigInteger(r.ReadBytes(n - 1), true) / Math.Pow(10, scale);
            case 0xE7: case 0xA7: case 0xA5: // NVARCHAR, VARCHAR, VARBINARY (max = PLP)
                int max = r.ReadUInt16();
                if (type != 0xA5)
                {
                    r.ReadBytes(5);
                }
                if (max == 0xFFFF)
                {
                    return Decode(type, Plp(r));
                }
                n = r.ReadUInt16();
                return Decode(type, n == 0xFFFF ? null : r.ReadBytes(n));
            case 0x63: case 0x23: // NTEXT, TEXT
                r.ReadBytes(9);
                n = r.ReadInt32();
                return Decode(type, n < 0 ? null : r.ReadBytes(n));
            default:
                // Other parameter types, such as date, time or datetime2, are rejected here,
                // though SQL Server accepts them.
                throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported");
        }
    }

    private static byte[] Plp(BinaryReader r)
    {
        if (r.ReadUInt64() == ulong.MaxValue)
        {
            return null;
        }
        var ms = new MemoryStream();
        for (uint n; (n = r.ReadUInt32()) != 0;)
        {
            ms.Write(r.ReadBytes((int)n));
        }
        return ms.ToArray();
    }

    private static object Decode(byte type, byte[] b)
    {
        if (b == null || type == 0xA5)
        {
            return b;
        }
        return (type is 0xE7 or 0x63 ? Encoding.Unicode : Encoding.Latin1).GetString(b);
    }
}

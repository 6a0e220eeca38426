// Stand-in Modbus RTU/ASCII side of the simulated modules (part of the DconSim simulator; not the
// modules' firmware).  Execute takes the PDU (function code + data, no address, no CRC/LRC) and
// returns the reply PDU, or null for no answer.  Maps (0-based protocol addresses):
//   coils 0..do-1 = DO; 256 (00257) protocol 0 DCON/1 Modbus; 258 (00259) filter = FF bit 7;
//     260 (00261) host watchdog on; 268 (00269) data format 1 = engineering/0 = hex; 269 (00270)
//     watchdog timeout flag (write 1 clears)
//   discrete inputs 0..di-1 = DI
//   input registers 0..ai-1 = AI as 16-bit two's complement of full scale (value/FS*32767)
//   holding registers 0..ao-1 = AO (same scaling); 480/481 firmware (MAJ<<8|MIN, BUILD);
//     482/483 name BCD (low 4 digits, high digits); 484 address; 485 baud code | frame << 6;
//     486 type code; 487 response delay ms; 488 watchdog time (0.1 s); 489 channel enable
// FC 0x46 (70): sub 00 name -> 46 00 n0 n1 n2 n3 with n0..n2 = the model number's digits as
//   6-digit BCD and n3 = 00 (7060 -> 00 70 60 00, 87017 -> 08 70 17 00); sub 20 firmware ->
//   46 20 MAJ MIN BUILD (A2.10 -> 02 0A 00); sub 04 set address; sub 05/06 read/set comm
//   settings 46 05 00 BR 00 PA 00 MD 00 00 (MD 0 DCON, 1 RTU, 3 DCON+RTU; set: baud and frame at
//   once, protocol at the next power-on); sub 07/08 type code; sub 35/36 response delay;
//   other subs -> C6 02.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DconSim
{
    public static class Modbus
    {
        public static ushort Crc(byte[] b, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        static byte[] Err(int fc, int code) { return new[] { (byte)(fc | 0x80), (byte)code }; }
        static int U16(byte[] p, int i) { return p[i] << 8 | p[i + 1]; }

        static int Bcd(string digits, int from)
        {
            return (digits[from] - '0') << 4 | (digits[from + 1] - '0');
        }

        static string NameDigits(Module m)
        {
            string d = new string(m.Model.Where(char.IsDigit).ToArray());
            return (d.Length > 6 ? d.Substring(d.Length - 6) : d).PadLeft(6, '0');
        }

        static int[] Firmware(Module m)     // "A2.10" -> {2, 10, 0}
        {
            string[] p = new string(m.Fw.Where(c => char.IsDigit(c) || c == '.').ToArray()).Split('.');
            int maj = 0, min = 0;
            if (p.Length > 0) int.TryParse(p[0], out maj);
            if (p.Length > 1) int.TryParse(p[1], out min);
            return new[] { maj, min, 0 };
        }

        static int Scale(double v, double fs) { return (ushort)(short)Math.Round(Math.Max(-fs, Math.Min(fs, v)) / fs * 32767); }

        static int? GetCoil(Module m, int a)
        {
            if (a < m.DoCh) return (int)(m.DO >> a) & 1;
            switch (a)
            {
                case 256: return m.Proto == "DCON" ? 0 : 1;
                case 258: return (m.FF >> 7) & 1;
                case 260: return m.WdtOn ? 1 : 0;
                case 268: return (m.FF & 3) == 0 ? 1 : 0;
                case 269: return m.WdtFlag ? 1 : 0;
            }
            return null;
        }

        static bool SetCoil(Module m, int a, bool on)
        {
            if (a < m.DoCh)
            {
                if (!m.WdtFlag) m.DO = on ? m.DO | (1u << a) : m.DO & ~(1u << a);
                return true;
            }
            switch (a)
            {
                case 256: m.ProtoSet = on ? 1 : 0; return true;
                case 258: m.FF = on ? m.FF | 0x80 : m.FF & ~0x80; return true;
                case 260: m.WdtOn = on; m.LastHost = DateTime.Now; return true;
                case 268: m.FF = (m.FF & ~3) | (on ? 0 : 2); return true;
                case 269: if (on) { m.WdtFlag = false; m.LastHost = DateTime.Now; } return true;
            }
            return false;
        }

        static int? GetReg(Module m, int a, bool input)
        {
            if (input) return a < m.AiCh ? Scale(m.AI[a], Dcon.FullScale(Dcon.AiRange(m, a))) : (int?)null;
            if (a < m.AoCh) return Scale(m.AO[a], Math.Max(Math.Abs(Dcon.AoRanges[m.AoType[a], 0]), Dcon.AoRanges[m.AoType[a], 1]));
            int[] fw = Firmware(m);
            string d = NameDigits(m);
            switch (a)
            {
                case 480: return fw[0] << 8 | fw[1];
                case 481: return fw[2];
                case 482: return Bcd(d, 2) << 8 | Bcd(d, 4);
                case 483: return Bcd(d, 0);
                case 484: return m.Addr;
                case 485: return m.CC;
                case 486: return m.TT;
                case 487: return m.RespDelay;
                case 488: return m.WdtTime;
                case 489: return m.ChEnable;
            }
            return null;
        }

        static bool SetReg(Module m, int a, int v)
        {
            if (a < m.AoCh)
            {
                double fs = Math.Max(Math.Abs(Dcon.AoRanges[m.AoType[a], 0]), Dcon.AoRanges[m.AoType[a], 1]);
                double x = Math.Max(Dcon.AoRanges[m.AoType[a], 0], Math.Min(Dcon.AoRanges[m.AoType[a], 1], (short)v / 32767.0 * fs));
                if (!m.WdtFlag) m.AO[a] = m.AoLast[a] = Math.Round(x, 3);
                return true;
            }
            switch (a)
            {
                case 484: if (v < 1 || v > 247) return false; m.Addr = v; return true;
                case 485: if ((v & 0x3F) < 3 || (v & 0x3F) > 10) return false; m.CC = v & 0xFF; return true;
                case 486: m.TT = v & 0xFF; return true;
                case 487: if (v > 30) return false; m.RespDelay = v; return true;
                case 488: if (v < 1 || v > 255) return false; m.WdtTime = v; return true;
                case 489: m.ChEnable = v & 0xFF; return true;
            }
            return false;
        }

        public static byte[] Execute(Module m, byte[] p)
        {
            int fc = p[0];
            switch (fc)
            {
                case 0x01:
                case 0x02:
                {
                    if (p.Length < 5) return Err(fc, 3);
                    int start = U16(p, 1), n = U16(p, 3);
                    if (n < 1 || n > 2000) return Err(fc, 3);
                    var r = new byte[2 + (n + 7) / 8];
                    r[0] = (byte)fc; r[1] = (byte)(r.Length - 2);
                    for (int i = 0; i < n; i++)
                    {
                        int a = start + i;
                        int? bit = fc == 1 ? GetCoil(m, a) : (a < m.DiCh ? (int)(m.DI >> a) & 1 : (int?)null);
                        if (bit == null) return Err(fc, 2);
                        if (bit == 1) r[2 + i / 8] |= (byte)(1 << (i % 8));
                    }
                    return r;
                }
                case 0x03:
                case 0x04:
                {
                    if (p.Length < 5) return Err(fc, 3);
                    int start = U16(p, 1), n = U16(p, 3);
                    if (n < 1 || n > 125) return Err(fc, 3);
                    var r = new byte[2 + 2 * n];
                    r[0] = (byte)fc; r[1] = (byte)(2 * n);
                    for (int i = 0; i < n; i++)
                    {
                        int? v = GetReg(m, start + i, fc == 4);
                        if (v == null) return Err(fc, 2);
                        r[2 + 2 * i] = (byte)(v >> 8); r[3 + 2 * i] = (byte)v;
                    }
                    return r;
                }
                case 0x05:
                    if (p.Length < 5 || (U16(p, 3) != 0xFF00 && U16(p, 3) != 0)) return Err(fc, 3);
                    return SetCoil(m, U16(p, 1), U16(p, 3) == 0xFF00) ? p.Take(5).ToArray() : Err(fc, 2);
                case 0x06:
                    if (p.Length < 5) return Err(fc, 3);
                    return SetReg(m, U16(p, 1), U16(p, 3)) ? p.Take(5).ToArray() : Err(fc, 2);
                case 0x0F:
                {
                    // The quantity is not held to 1..1968 and the byte count in p[5] is never
                    // compared with it, so a quantity of 0 is echoed back as done. The Modbus
                    // specification answers both cases with exception 3.
                    if (p.Length < 6) return Err(fc, 3);
                    int start = U16(p, 1), n = U16(p, 3);
                    if (p.Length < 6 + (n + 7) / 8) return Err(fc, 3);
                    for (int i = 0; i < n; i++)
                        if (GetCoil(m, start + i) == null) return Err(fc, 2);
                    for (int i = 0; i < n; i++) SetCoil(m, start + i, (p[6 + i / 8] >> (i % 8) & 1) == 1);
                    return p.Take(5).ToArray();
                }
                case 0x10:
                {
                    // The quantity is not held to 1..123 and is not checked against the byte count
                    // in p[5] either. The Modbus specification answers both with exception 3.
                    if (p.Length < 6) return Err(fc, 3);
                    int start = U16(p, 1), n = U16(p, 3);
                    if (p.Length < 6 + 2 * n) return Err(fc, 3);
                    for (int i = 0; i < n; i++)
                        if (!SetReg(m, start + i, U16(p, 6 + 2 * i))) return Err(fc, 2);
                    return p.Take(5).ToArray();
                }
                case 0x46:
                    return Fc70(m, p);
            }
            return Err(fc, 1);
        }

        static byte[] Fc70(Module m, byte[] p)
        {
            int sub = p.Length > 1 ? p[1] : -1;
            var r = new List<byte> { 0x46, (byte)sub };
            switch (sub)
            {
                case 0x00:
                {
                    string d = NameDigits(m);
                    r.AddRange(new[] { (byte)Bcd(d, 0), (byte)Bcd(d, 2), (byte)Bcd(d, 4), (byte)0 });
                    return r.ToArray();
                }
                case 0x20:
                    r.AddRange(Firmware(m).Select(x => (byte)x));
                    return r.ToArray();
                case 0x04:
                    if (p.Length < 3 || p[2] < 1 || p[2] > 247) return new byte[] { 0x46, 0x04, 0x01, 0, 0, 0 };
                    m.Addr = p[2];
                    r.AddRange(new byte[] { 0, 0, 0, 0 });
                    return r.ToArray();
                case 0x05:
                    r.AddRange(new byte[] { 0, (byte)(m.CC & 0x3F), 0, (byte)(m.CC >> 6), 0, (byte)m.ProtoSet, 0, 0 });
                    return r.ToArray();
                case 0x06:
                {
                    if (p.Length < 8 || p[3] < 3 || p[3] > 10 || p[5] > 3) return new byte[] { 0x46, 0x06, 0xFF };
                    m.CC = p[3] | p[5] << 6;
                    m.ProtoSet = p[7];
                    r.AddRange(p.Skip(2).Take(8));
                    while (r.Count < 10) r.Add(0);
                    r[2] = 0;
                    return r.ToArray();
                }
                case 0x07:
                    r.Add((byte)m.TT);
                    return r.ToArray();
                case 0x08:
                    if (p.Length < 3) return Err(0x46, 3);
                    m.TT = p[p.Length - 1];
                    r.Add((byte)m.TT);
                    return r.ToArray();
                case 0x35:
                    r.Add((byte)m.RespDelay);
                    return r.ToArray();
                case 0x36:
                    if (p.Length < 3 || p[2] > 30) return Err(0x46, 3);
                    m.RespDelay = p[2];
                    r.Add(p[2]);
                    return r.ToArray();
            }
            return new byte[] { 0xC6, 0x02 };
        }
    }
}

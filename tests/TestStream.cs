/*
 * Builds MPEG-2 transport streams in memory and writes them to disk. Build steps one packet per
 * millisecond, and the schedule predicates choose what packet t carries. It hands each packet to
 * Add directly or through Section, which splits PSI made by Psi, PmtBody and SdtBody. Add keeps a
 * continuity counter per PID and appends to Packets, which a test may edit before Save
 * concatenates it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

// Builds transport streams for the tests: one packet a millisecond (PCR = packet index x 27000),
// program 1 on PMT PID 0x1000 with video 0x100 (the PCR PID), audio 0x101, teletext 0x102 and
// DVB subtitles 0x103, a CAT, SDT actual and other, one packet of the hidden PID 0x200.
internal class TestStream
{
	public int Duration = 1000;
	public Func<int, bool> Pat = t => t % 100 == 0;
	public Func<int, bool> Pmt = t => t % 100 == 1;
	public Func<int, bool> Sdt = t => t % 500 == 2;
	public Func<int, bool> Pcr = t => t % 20 == 5;
	public int[] ExtraStreams = new int[0];   // elementary PIDs that the PMT names and nothing carries
	public List<byte[]> Packets = new List<byte[]>();
	private Dictionary<int, int> counters = new Dictionary<int, int>();

	public TestStream Build()
	{
		// The first matching branch wins; with ExtraStreams empty every section fits one packet,
		// so packet index equals t.
		for (int t = 0; t < Duration; t++)
		{
			// t * 27000 is t milliseconds of the 27 MHz clock.
			if (Pcr(t)) Add(0x100, new byte[150], false, t * 27000L);
			else if (Pat(t)) Section(0, Psi(0x00, 1, new byte[] { 0, 1, 0xF0, 0x00 }));
			else if (Pmt(t)) Section(0x1000, Psi(0x02, 1, PmtBody()));
			else if (Sdt(t)) Section(0x11, Psi(0x42, 1, SdtBody(1, "DemuxToy", "Test One")));
			else if (t % 500 == 3) Section(0x11, Psi(0x46, 2, SdtBody(5, "Other", "Other Five")));
			else if (t % 500 == 4) Section(1, Psi(0x01, 0xFFFF, new byte[] { 0x09, 4, 0x0B, 0x00, 0xE3, 0x01 }));
			else if (t == 6) Add(0x101, AudioPes(), true);
			else if (t == 7) Add(0x102, new byte[184]);
			else if (t == 8) Add(0x103, new byte[184]);
			else if (t == 9) Add(0x200, new byte[184]);
			else Add(t % 2 == 0 ? 0x100 : 0x101, new byte[184]);
		}
		return this;
	}

	public String Save(String folder, String name)
	{
		Directory.CreateDirectory(folder);
		String path = Path.Combine(folder, name);
		File.WriteAllBytes(path, Packets.SelectMany(packet => packet).ToArray());
		return path;
	}

	// a packet; an adaptation field carries the PCR and stuffs what the payload leaves
	public byte[] Add(int pid, byte[] payload, bool start = false, long pcr = -1)
	{
		byte[] packet = Enumerable.Repeat((byte)0xFF, 188).ToArray();
		int counter;
		// An unseen PID starts at 0; only the low four bits reach the header, so the counter wraps
		// after 15.
		counters.TryGetValue(pid, out counter);
		counters[pid] = counter + 1;
		// With a PCR at most 176 payload bytes fit; the 150-byte PCR payload gives adaptation =
		// 34, so packet[4] is 33 and the payload starts at byte 38.
		int length = Math.Min(payload.Length, pcr >= 0 ? 176 : 184), adaptation = 184 - length;
		packet[0] = 0x47;
		packet[1] = (byte)((start ? 0x40 : 0) | (pid >> 8));
		packet[2] = (byte)pid;
		packet[3] = (byte)(((adaptation > 0 ? 0x20 : 0) | 0x10) | (counter & 0x0F));
		if (adaptation > 0)
		{
			packet[4] = (byte)(adaptation - 1);
			// A one-byte adaptation field holds only its length byte, so there is no flags byte to
			// write.
			if (adaptation > 1) packet[5] = 0;
			if (pcr >= 0)
			{
				// The 27 MHz value splits into a 33-bit base and a 9-bit extension; for t = 5,
				// 135000 gives base 450 and extension 0.
				long value = pcr / 300, extension = pcr % 300;
				packet[5] = 0x10;
				packet[6] = (byte)(value >> 25);
				packet[7] = (byte)(value >> 17);
				packet[8] = (byte)(value >> 9);
				packet[9] = (byte)(value >> 1);
				packet[10] = (byte)(((value & 1) << 7) | 0x7E | (extension >> 8));
				packet[11] = (byte)extension;
			}
		}
		Array.Copy(payload, 0, packet, 188 - length, length);
		Packets.Add(packet);
		return packet;
	}

	// a section after a zero pointer_field, over as many packets as it takes
	public void Section(int pid, byte[] section)
	{
		// The leading zero is the pointer_field, and padding the last part to 184 bytes keeps it
		// free of an adaptation field.
		byte[] payload = new byte[] { 0 }.Concat(section).ToArray();
		for (int offset = 0; offset < payload.Length; offset += 184)
		{
			byte[] part = payload.Skip(offset).Take(184).ToArray();
			Add(pid, part.Concat(Enumerable.Repeat((byte)0xFF, 184 - part.Length)).ToArray(), offset == 0);
		}
	}

	public static byte[] Psi(int tableId, int extension, byte[] body)
	{
		// section_length counts the five header bytes after it, the body and the CRC; 0xC1 means
		// version 0 with current_next_indicator set.
		int length = 5 + body.Length + 4;
		byte[] section = new byte[] { (byte)tableId, (byte)(0xB0 | (length >> 8)), (byte)length, (byte)(extension >> 8), (byte)extension, 0xC1, 0, 0 }
			.Concat(body).Concat(new byte[4]).ToArray();
		uint crc = Crc32(section, section.Length - 4);
		for (int i = 0; i < 4; i++) section[section.Length - 4 + i] = (byte)(crc >> (24 - 8 * i));
		return section;
	}

	private byte[] PmtBody()
	{
		List<byte> body = new List<byte> { 0xE1, 0x00, 0xF0, 6, 0x09, 4, 0x0B, 0x00, 0xE3, 0x00 };
		body.AddRange(new byte[] { 0x02, 0xE1, 0x00, 0xF0, 0 });
		body.AddRange(new byte[] { 0x03, 0xE1, 0x01, 0xF0, 6, 0x0A, 4, (byte)'d', (byte)'e', (byte)'u', 0 });
		body.AddRange(new byte[] { 0x06, 0xE1, 0x02, 0xF0, 7, 0x56, 5, (byte)'e', (byte)'n', (byte)'g', (2 << 3) | 1, 0x88 });
		body.AddRange(new byte[] { 0x06, 0xE1, 0x03, 0xF0, 10, 0x59, 8, (byte)'f', (byte)'r', (byte)'a', 0x10, 0, 1, 0, 2 });
		foreach (int pid in ExtraStreams) body.AddRange(new byte[] { 0x1B, (byte)(0xE0 | (pid >> 8)), (byte)pid, 0xF0, 0 });
		return body.ToArray();
	}

	private static byte[] SdtBody(int service, String provider, String name)
	{
		byte[] descriptor = new byte[] { 0x48, (byte)(3 + provider.Length + name.Length), 0x01, (byte)provider.Length }
			.Concat(Encoding.ASCII.GetBytes(provider)).Concat(new byte[] { (byte)name.Length }).Concat(Encoding.ASCII.GetBytes(name)).ToArray();
		return new byte[] { 0xFF, 0x01, 0xFF, 0, (byte)service, 0xFC, (byte)(0x80 | (descriptor.Length >> 8)), (byte)descriptor.Length }
			.Concat(descriptor).ToArray();
	}

	// a PES header, then an MPEG-1 layer II frame header: 256 kbit/s, 48 kHz, stereo
	private static byte[] AudioPes()
	{
		return new byte[] { 0, 0, 1, 0xC0, 0, 0, 0x80, 0x80, 5, 0x21, 0, 1, 0, 1, 0xFF, 0xFD, 0xC4, 0x00 }.Concat(new byte[166]).ToArray();
	}

	public static uint Crc32(byte[] data, int length)
	{
		uint crc = 0xFFFFFFFF;
		for (int i = 0; i < length; i++)
		{
			crc ^= (uint)data[i] << 24;
			// This is the MPEG-2 CRC-32: most significant bit first, starting from all ones, with
			// no final inversion.
			for (int bit = 0; bit < 8; bit++) crc = (crc & 0x80000000) != 0 ? (crc << 1) ^ 0x04C11DB7 : crc << 1;
		}
		return crc;
	}
}

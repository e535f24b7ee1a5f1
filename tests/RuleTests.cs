/*
 * Each test builds a stream with TestStream, optionally damages its packets between Build and
 * Save, scans it in a fresh FormDriver and compares the violation rows with the expected rule
 * name, PID, packet and details.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

// The violation rules, each on a stream that breaks it: name, PID, packet and details of its rows
public class RuleTests
{
	private static List<String[]> Violations(TestStream stream, Action<List<byte[]>> damage = null)
	{
		using (FormDriver driver = new FormDriver())
		{
			stream.Build();
			if (damage != null) damage(stream.Packets);
			driver.Scan(stream.Save(driver.Folder, "rule.ts"));
			// The first two columns are dropped so each row starts at the rule name.
			return driver.Rows("listViewViolations").Select(row => row.Skip(2).ToArray()).ToList();
		}
	}

	[Fact]
	public void NotATransportStreamIsATsSyncLoss()
	{
		using (FormDriver driver = new FormDriver())
		{
			String path = Path.Combine(driver.Folder, "text.ts");
			File.WriteAllText(path, new String('x', 5000));
			driver.Scan(path);
			// This keeps one column more than Violations, so the row starts with "1".
			Assert.Equal(new[] { "1", "TS sync loss", "-", "0", "No sync byte found: not a transport stream" }, driver.Rows("listViewViolations").Single().Skip(1));
		}
	}

	[Fact]
	public void AWrongSyncByteIsASyncByteError()
	{
		// Packet 302's first byte is its sync byte. Besides the sync error, the broken packet also
		// yields a continuity error on 0x0100, so there are exactly two rows.
		List<String[]> violations = Violations(new TestStream(), packets => packets[302][0] = 0x48);
		Assert.Equal(new[] { "Sync byte error", "-", "302", "Sync byte 0x48 instead of 0x47" }, violations[0]);
		Assert.Equal(new[] { "Continuity count error", "0x0100" }, violations[1].Take(2));
		Assert.Equal(2, violations.Count);
	}

	[Fact]
	public void PatMissingOrLateIsAPatError()
	{
		// PATs at 0, 100 and 200, then none until 900: 900 − 200 gives the 700 ms interval,
		// reported at 900.
		Assert.Equal(new[] { "PAT error", "0x0000", "900", "PAT interval 700 ms" },
			Violations(new TestStream { Pat = t => t % 100 == 0 && (t < 300 || t >= 900) }).Single());
		Assert.Contains(new[] { "PAT error", "0x0000", "1000", "PAT missing" }, Violations(new TestStream { Pat = t => false }));
	}

	[Fact]
	public void PmtLateIsAPmtError()
	{
		// PMTs at 1, 101 and 201, then 801: 801 − 201 gives the 600 ms interval.
		Assert.Equal(new[] { "PMT error", "0x1000", "801", "PMT of program 1 interval 600 ms" },
			Violations(new TestStream { Pmt = t => t % 100 == 1 && (t < 300 || t >= 800) }).Single());
	}

	[Fact]
	public void AnElementaryPidThatNeverOccursIsAPidError()
	{
		// PID 0x104 is declared for the program but no packet carries it.
		Assert.Equal(new[] { "PID error", "0x0104", "1000", "PID of program 1 never occurs" },
			Violations(new TestStream { ExtraStreams = new[] { 0x104 } }).Single());
	}

	[Fact]
	public void TransportErrorIndicatorIsATransportError()
	{
		// Bit 0x80 of header byte 1 is transport_error_indicator in MPEG-TS.
		Assert.Equal(new[] { "Transport error", "0x0100", "306", "transport_error_indicator set" },
			Violations(new TestStream(), packets => packets[306][1] |= 0x80).Single());
	}

	[Fact]
	public void ADamagedSectionIsACrcError()
	{
		// Flipping one bit in the PAT section breaks its CRC_32.
		Assert.Equal(new[] { "CRC error", "0x0000", "400", "CRC_32 of a section of table_id 0x00" },
			Violations(new TestStream(), packets => packets[400][13] ^= 0x01).Single());
	}

	[Fact]
	public void PcrLateIsAPcrRepetitionError()
	{
		// PCRs every 20 from 5, without 505 and 525: 545 − 485 gives 60 ms, reported at 545.
		Assert.Equal(new[] { "PCR repetition error", "0x0100", "545", "PCR interval 60.0 ms" },
			Violations(new TestStream { Pcr = t => t % 20 == 5 && t != 505 && t != 525 }).Single());
		// a stream spliced to itself: its PCR jumps back, which is no interval
		Assert.DoesNotContain("PCR repetition error", Violations(new TestStream(), packets => packets.AddRange(new TestStream().Build().Packets)).Select(row => row[0]));
	}

	// a rule broken 160 times lists 100 rows and one that counts the rest
	[Fact]
	public void ARuleListsAHundredRowsThenCountsTheRest()
	{
		// One PCR every 50, from 5 to 7955: 100 rows are listed, then a summary row at 7955
		// counting 59 more.
		List<String[]> violations = Violations(new TestStream { Duration = 8000, Pcr = t => t % 50 == 5 });
		Assert.Equal(101, violations.Count);
		Assert.Equal(new[] { "PCR repetition error", "-", "7955", "59 more, in the report" }, violations.Last());
	}

	[Fact]
	public void SdtMissingOrLateIsAnSdtError()
	{
		Assert.Equal(new[] { "SDT error", "0x0011", "1000", "SDT actual missing" }, Violations(new TestStream { Sdt = t => false }).Single());
		// SDTs only at 2 and 2502: 2502 − 2 gives 2500 ms, reported at 2502.
		Assert.Equal(new[] { "SDT error", "0x0011", "2502", "SDT actual interval 2500 ms" },
			Violations(new TestStream { Duration = 3000, Sdt = t => t == 2 || t == 2502 }).Single());
	}
}

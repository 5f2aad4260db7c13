using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/** The rules of game play on their models, against a clock: beats, windows, tap and swipe results, choreography. */
public class GamePlayRuleTests
{
	class Clock : DLTimeProvider
	{
		public float PlayTime { get; set; }
		public float Speed { get { return 1f; } }
	}

	Clock m_clock = new Clock();

	// the test song's game play (120 BPM, beat n perfect at n/2 s) on the clock
	DLBeatTimeModel BeatTime()
	{
		return new DLBeatTimeModel(m_clock, 120f, 0.5f);
	}

	static DLSongGamePlayData GamePlayData()
	{
		SongDataParser parser = new DLSongDataParserFactory().NewParserInstance();
		parser.ReadTo(new TWSongModel(), new StringReader(TestSong.XML));
		return (DLSongGamePlayData)parser.GamePlayData;
	}

	[Fact]
	public void BeatsAreCountedFromTheFirstBeatOffsetAndLastHalfABeatEachSideOfTheirPerfectTime()
	{
		DLBeatTimeModel beats = BeatTime();

		Assert.Equal(0.5f, beats.BeatLenSecs);
		Assert.Equal(2.5f, beats.BeatPerfectTime(5));
		Assert.Equal(2.25f, beats.BeatStartTime(5));
		Assert.Equal(2.75f, beats.BeatEndTime(5));
		Assert.Equal(1f, beats.BeatTimeConversion(2));

		m_clock.PlayTime = 2.5f;
		Assert.Equal(5, beats.CurBeat);
		Assert.Equal(0f, beats.BeatPctOff);
		m_clock.PlayTime = 2.375f;
		Assert.Equal(5, beats.CurBeat);
		Assert.Equal(-0.5f, beats.NonAbsBeatPctOff);
		Assert.Equal(0.5f, beats.BeatPctOff);
		Assert.Equal(0.625f, beats.TimeToNextBeatSecs);
		m_clock.PlayTime = 2.76f;
		Assert.Equal(6, beats.CurBeat);
	}

	[Fact]
	public void ATimeWindowIsOpenHalfItsLengthEachSideOfItsPerfectTime()
	{
		DLTimeWindow w = new DLTimeWindow().SetTimeWindow(2.1f, 0.8f);

		Assert.Equal(DLTimeWindow.State.BEFORE, w.UpdateTime(1.65f));
		Assert.Equal(DLTimeWindow.State.DURING, w.UpdateTime(1.7f));
		Assert.Equal(0f, w.PctComplete, 3);
		Assert.Equal(1f, w.PctOff, 3);
		w.UpdateTime(2.1f);
		Assert.Equal(0f, w.PctOff, 3);
		Assert.Equal(0.5f, w.PctComplete, 3);
		w.UpdateTime(2.3f);
		Assert.Equal(0.5f, w.PctOff, 3);
		Assert.Equal(DLTimeWindow.State.AFTER, w.UpdateTime(2.51f));
		Assert.Equal(1f, w.PctOff);
	}

	[Fact]
	public void ATapScoresByHowFarOffItsBeatItIsAndAMoveIterationByItsTapsMean()
	{
		// Tap Step (taps on its beats 1 and 3) active from beat 5, twice: taps perfect at 2.5, 3.5, 4.5 and 5.5 s
		DLPrototypeMoveModelFactory factory = new DLPrototypeMoveModelFactory(BeatTime());
		factory.SetPrototype(new DLDataDrivenMoveModel(GamePlayData().MoveDefinitions[0]));
		DLMoveModel move = factory.NewInstanceOfMove("tap_step").SetMoveItrs(2);
		move.OnDeckStartBeat = 1;
		move.MoveStartsOnBeat = 5;
		move.Init();
		List<DLResultType> gestures = new List<DLResultType>();
		List<DLResult> iterations = new List<DLResult>();
		move.GestureScoreAdded += (s, a) => gestures.Add(a.Result.ResultType);
		move.MoveItrScored += (s, a) => iterations.Add(a.Result);
		DLTapGestureModel first = (DLTapGestureModel)move.Gestures[0];
		DLTapGestureModel second = (DLTapGestureModel)move.Gestures[1];

		Tap(move, first, 2.52f);	// 0.02 s off: PERFECT
		Tap(move, second, 3.65f);	// 0.15 s off, 0.6 of the half window (0.41 once forgiven): GOOD
		At(move, 3.8f);
		Assert.Equal(new[] { DLResultType.PERFECT, DLResultType.GOOD }, gestures);
		Assert.Equal(0.205f, iterations[0].AdjustedPctOff, 3);
		Assert.Equal(DLResultType.PERFECT, iterations[0].ResultType);

		Tap(move, first, 3.9f);		// between windows: a miss of the next one
		At(move, 6f);				// the second tap's window passes untapped
		Assert.Equal(new[] { DLResultType.PERFECT, DLResultType.GOOD, DLResultType.FAIL, DLResultType.FAIL }, gestures);
		Assert.Equal(DLResultType.FAIL, iterations[1].ResultType);
	}

	void Tap(DLMoveModel move, DLTapGestureModel tap, float t)
	{
		At(move, t);
		tap.TappedNow();
	}

	void At(DLMoveModel move, float t)
	{
		m_clock.PlayTime = t;
		move.UpdateMove();
	}

	[Fact]
	public void ASwipeScoresByHowMuchOfItsPathWasSweptAlongItsDirectionInItsWindow()
	{
		// a straight swipe down two units, its window [1.5, 2.5]
		Assert.Equal(0f, Swipe(new Vector3(0f, -2f, 0f), 1.6f).AdjustedPctOff);
		DLResult half = Swipe(new Vector3(0f, -1f, 0f), 2.45f);
		Assert.InRange(half.AdjustedPctOff, 0.45f, 0.55f);
		Assert.Equal(DLResultType.GOOD, half.ResultType);
		// the other way counts for nothing, as no swipe at all
		Assert.Equal(1f, Swipe(new Vector3(0f, 2f, 0f), 1.6f).AdjustedPctOff);
		Assert.Equal(DLResultType.FAIL, Swipe(Vector3.zero, 1.6f).ResultType);

		// the swipe ends once: when its window passes without input
		DLDefaultSwipeGestureModel m = NewSwipe();
		int ended = 0;
		DLResult result = null;
		m.GestureEnded += (s, a) => ended++;
		m.SetResultHandler((gid, itr, r) => result = r);
		m.UpdateForTime(1.45f);
		m.UpdateForTime(1.8f);
		Assert.Equal(0, ended);
		m.UpdateForTime(2.51f);
		m.UpdateForTime(2.6f);
		Assert.Equal(1, ended);
		Assert.Equal(1f, result.RealPctOff);
	}

	static DLDefaultSwipeGestureModel NewSwipe()
	{
		DLDefaultSwipeGestureModel m = new DLDefaultSwipeGestureModel(0);
		m.SetEquidistantSwipePoints(new[] { new Vector3(0f, 1f, 0f), Vector3.zero, new Vector3(0f, -1f, 0f) });
		m.SetGestureWindow(2f, 1f, 0, true);
		return m;
	}

	// a swipe whose finger moves that far at that time, then lifts
	static DLResult Swipe(Vector3 swipe, float t)
	{
		DLDefaultSwipeGestureModel m = NewSwipe();
		DLResult result = null;
		m.SetResultHandler((gid, itr, r) => result = r);
		m.UpdateForTime(t - 0.05f);
		m.UpdateForTime(t);
		m.ApplySwipe(swipe);
		m.InputComplete();
		return result;
	}

	[Fact]
	public void EachMoveIsOnDeckFromTheStartOfTheMoveBeforeItAndActiveOverItsBeats()
	{
		DLChoreography choreography = new DLChoreographyBuilder(GamePlayData(), BeatTime()).BuildTimeline();
		choreography.InitAll();

		// level 0: Tap Step x2 (beats 5-12), Swipe Slide (13-16), Tap Step (17-20)
		AssertMovesAt(choreography, 0.3f, 0, null, "Tap Step");
		AssertMovesAt(choreography, 2.3f, 0, "Tap Step", "Swipe Slide");
		AssertMovesAt(choreography, 6.3f, 0, "Swipe Slide", "Tap Step");
		AssertMovesAt(choreography, 8.3f, 0, "Tap Step", null);
		AssertMovesAt(choreography, 10.3f, 0, null, null);
		// a kicked-up level plays its own timeline; levels past the last play the last
		AssertMovesAt(choreography, 2.3f, 1, "Swipe Slide", "Tap Step");
		AssertMovesAt(choreography, 4.3f, 5, "Tap Step", "Swipe Slide");
	}

	static void AssertMovesAt(DLChoreography choreography, float t, int level, string active, string onDeck)
	{
		DLMoveRef activeRef, onDeckRef;
		choreography.ActiveAndOnDeckMovesAt(t, level, out activeRef, out onDeckRef);
		DLMoveModel a = choreography.GetMove(activeRef), o = choreography.GetMove(onDeckRef);
		Assert.Equal(active, a != null ? a.MoveName : null);
		Assert.Equal(onDeck, o != null ? o.MoveName : null);
	}
}

/*
 * Drives the game through Scene: each test calls Scene.Build to reset the shared static scene,
 * feeds input lines to Scene.Frame, then checks tongue positions, segment layout or the fight
 * flag. Both tongues start two units in front of their kisser, at (-1, 0.5) and (1, 0.5).
 */
using System;
using UnityEngine;
using Xunit;

// The scene is static state; xunit runs one class's tests one after another.
public class GameTests
{
	/// <summary>
	/// The precision of 3 decimal places absorbs float rounding from repeated additions.
	/// </summary>
	static void AssertTongueAt(Kisser kisser, float x, float y)
	{
		Vector3 position = kisser.GetTongue().transform.position;
		Assert.Equal(x, position.x, 3);
		Assert.Equal(y, position.y, 3);
	}

	[Fact]
	public void FingerSteersTheTongueOnItsHalf()
	{
		Scene.Build();
		Scene.Frame("touch 1 Began 100 300 0 0");
		Scene.Frame("touch 1 Moved 140 330 40 30");
		// The asserts expect a 40 by 30 pixel drag to shift the left tongue by 0.1 and 0.05 from
		// (-1, 0.5), leaving the right one still.
		AssertTongueAt(Scene.leftKisser, -0.9f, 0.55f);
		AssertTongueAt(Scene.rightKisser, 1, 0.5f);
		Scene.Frame("touch 1 Ended 140 330 0 0; touch 2 Began 600 300 0 0");
		Scene.Frame("touch 2 Moved 560 300 -40 0");
		// The right kisser faces left, so DeltaMoveTongue mirrors x, and a drag of -40 pixels
		// moves its tongue from 1 to 0.9.
		AssertTongueAt(Scene.rightKisser, 0.9f, 0.5f);
		AssertTongueAt(Scene.leftKisser, -0.9f, 0.55f);
	}

	[Fact]
	public void MouseActsAsFingerOne()
	{
		Scene.Build();
		Scene.Frame("mouse 600 300");
		Scene.Frame("mouse 600 300 down");
		Scene.Frame("mouse 560 330 held");
		AssertTongueAt(Scene.rightKisser, 0.9f, 0.55f);
		Scene.Frame("mouse 560 330 up");
		Scene.Frame("mouse 500 300");
		AssertTongueAt(Scene.rightKisser, 0.9f, 0.55f);
		AssertTongueAt(Scene.leftKisser, -1, 0.5f);
	}

	[Fact]
	public void BothHalvesHeldOrSpaceStartTheFight()
	{
		Scene.Build();
		Scene.Frame("touch 1 Began 100 300 0 0");
		Scene.Frame("touch 1 Stationary 100 300 0 0");
		Assert.False(Scene.gameManager.fightOn);
		Scene.Frame("touch 1 Stationary 100 300 0 0; touch 2 Began 600 300 0 0");
		Assert.True(Scene.gameManager.fightOn);
		// Build clears the scene and makes a new GameManager, so fightOn is false again before
		// space is tried.
		Scene.Build();
		Scene.Frame("space");
		Assert.True(Scene.gameManager.fightOn);
	}

	[Fact]
	public void SegmentsLieFromBaseToTipAndWiggleWhenMoved()
	{
		Scene.Build();
		GameObject[] segments = Scene.leftKisser.GetTongue().GetSegments();
		Assert.Equal(20, segments.Length);
		Assert.All(segments, segment => Assert.NotNull(segment.GetComponent<TongueSegment>()));
		Scene.Frame("");
		float[] atRest = Array.ConvertAll(segments, segment => segment.transform.position.y);
		for(int i = 0; i < 20; i++)
		{
			// Segment i lies i twentieths of the way from the base at -3 to the tip at -1; for
			// example, i = 10 gives -2.
			Assert.Equal(-3 + 2f * i / 20, segments[i].transform.position.x, 3);
			Assert.InRange(atRest[i], 0.1f, 0.9f);
		}
		// A sideways move leaves the tongue's height, so only the wiggle moves the segments up or down.
		Scene.Frame("touch 1 Began 100 300 0 0");
		Scene.Frame("touch 1 Moved 140 300 40 0");
		Scene.Frame("");
		// The arrays differ if any segment's height changed.
		Assert.NotEqual(atRest, Array.ConvertAll(segments, segment => segment.transform.position.y));
	}

	[Fact]
	public void IgnoredInputMakesNoMove()
	{
		Scene.Build();
		// A finger that never began.
		Scene.Frame("touch 5 Moved 100 300 40 30");
		// A finger that ends in this frame.
		Scene.Frame("touch 1 Began 100 300 0 0");
		Scene.Frame("touch 1 Ended 140 330 40 30");
		// The mouse while touches are present.
		Scene.Frame("mouse 100 300 down; touch 2 Began 700 300 0 0");
		Scene.Frame("mouse 140 330 held; touch 2 Stationary 700 300 0 0");
		AssertTongueAt(Scene.leftKisser, -1, 0.5f);
	}
}

/*
 * Drives the puzzle through Program.Act and checks piece transforms, collider flags and the
 * console text. Each test gets a new instance, whose constructor captures console output and
 * rebuilds the scene with LoadPuzzle, so engine state from other tests is cleared. Each action
 * passed to Play runs one frame.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    readonly StringWriter shown = new();

    public GameTests()
    {
        Console.SetOut(shown);
        Program.LoadPuzzle();
    }

    static void Play(params string[] actions) => Array.ForEach(actions, Program.Act);

    // Slots are laid out first, so the last object of a name is the piece.
    static Transform Piece(int i) => Engine.scene.FindLast(g => g.name == "Piece" + i).transform;

    [Fact]
    public void PiecesOnTheirSlotsSnapLockCheerAndTheFifthWins()
    {
        for (int i = 1; i <= 5; i++)
        {
            var slot = GameObject.Find("Piece" + i).GetComponent<BoxCollider2D>();
            // Odd pieces are released on a frame with no physics step: their slot is off for it.
            slot.enabled = i % 2 == 0;
            // For i = 2 the press at (200, 300) lands on the piece, which spans 175 to 225 by 275
            // to 325, and the release at (210, 110) is inside slot 2, which spans 170 to 230 by 70
            // to 130.
            Play($"down {100 * i} 300", $"move {100 * i + 10} 110", "up");
            slot.enabled |= i % 2 == 1;
            Play("move 0 0");
            Assert.Equal((slot.transform.position, slot.transform.localScale), (Piece(i).position, Piece(i).localScale));
            Assert.False(Piece(i).GetComponent<BoxCollider2D>().enabled || slot.enabled);
        }
        Assert.Matches("^(.*\n.*\nCompleted: plays T[123]\n){4}.*\n.*\nCompleted: Slide = True\nCompleted: plays T5\n$", shown.ToString());
        Assert.Equal(0, MovePiece.unLockedPieces);
    }

    [Fact]
    public void PieceDroppedOnAnotherSlotSaysOhNoAndStaysUnlocked()
    {
        // (210, 110) lies over slot 2, not slot 1, so piece 1 is dropped on a foreign slot.
        Play("down 100 300", "move 210 110", "up", "move 0 0");
        Assert.Matches("Piece1: False = True\nCompleted: plays F[12]\nPiece1: False2 = False\n$", shown.ToString());
        Assert.Equal(new Vector3(210, 110, 0), Piece(1).position);
        Assert.Equal(5, MovePiece.unLockedPieces);
    }

    [Fact]
    public void TouchPicksUpThePieceItBeginsOn()
    {
        // The first touch at (300, 200) lies between the rows and hits nothing; the second lands
        // on Piece3.
        Play("touch 300 200", "touch 300 300");
        Assert.Equal("Piece3: False2 = True\n", shown.ToString());
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAndQuit()
    {
        Play("click StartButton sceneLoad", "click StartButton home", "click WindowsButtons sceneLoad01",
            "click WindowsButtons sceneLoad02", "click WindowsButtons home", "click WindowsButtons exit");
        Assert.Equal("scene start\nscene 00\nscene 01\nscene 02\nscene 00\nquit\n", shown.ToString());
    }

    [Fact]
    public void VideoEndLoadsScene02()
    {
        Play("video");
        Assert.Equal("scene 02\n", shown.ToString());
    }
}

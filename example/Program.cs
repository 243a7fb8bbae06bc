// Plays Level1 under the stand-in engine: the scenes are built in code (Scenes.cs), the pointer
// draws one line, and frames run until the ball reaches the goal and the results show.
using System;
using UnityEngine;
using UnityEngine.UI;

Engine.AddScene("Level1", Scenes.Level1);
Engine.AddScene("Congratulations", Scenes.Congratulations);
Engine.Load("Level1");

// One line drawn left of the ball's path, in screen pixels.
Input.Press(new Vector2(300, 300));
Engine.Frame(0.02f);
Input.Move(new Vector2(500, 360));
Engine.Frame(0.02f);
Input.Move(new Vector2(700, 340));
Engine.Frame(0.02f);
Input.Release();
Engine.Frame(0.02f);

for (int frame = 0; frame < 500 && !Goal.reached; frame++)
	Engine.Frame(0.02f);
Engine.Run(2);

Console.WriteLine("Time: " + Scenes.timeLabel.text);
Console.WriteLine(Scenes.linesLabel.text);
Console.WriteLine("Coins: " + PlayerPrefs.GetInt("Coins"));
Console.WriteLine(Scenes.completedLevel.text);
Console.WriteLine("Stars: completed " + Scenes.Earned(Scenes.starCompleted) + ", time " + Scenes.Earned(Scenes.starTime) + ", lines " + Scenes.Earned(Scenes.starStrokes));
Console.WriteLine("Level1Completed = " + PlayerPrefs.GetInt("Level1Completed"));

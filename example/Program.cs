/*
 * Builds a box around the points (0, 0, 0) and (2, 3, 4), prints its size and center, then moves
 * point (1, 2) by offset (10, 20, 0) and prints both.
 */
using System;
using Graphene;

Module.Initialize ();

var a = new Point3D ();
a.Init (0, 0, 0);
var b = new Point3D ();
b.Init (2, 3, 4);
var box = new Box ();
box.InitFromPoints (new[] { a, b });
Console.WriteLine ($"box: {box.GetWidth ()} x {box.GetHeight ()} x {box.GetDepth ()}");
box.GetCenter (out var center);
Console.WriteLine ($"center: ({center.X}, {center.Y}, {center.Z})");

var offset = new Point3D ();
offset.Init (10, 20, 0);
var move = new Matrix ();
move.InitTranslate (offset);
var p = new Point ();
p.Init (1, 2);
move.TransformPoint (p, out var moved);
Console.WriteLine ($"({p.X}, {p.Y}) moved to ({moved.X}, {moved.Y})");

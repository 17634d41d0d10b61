/*
 * Runs Main's static constructor, then takes one pawn down, up, down again and into prison,
 * printing after each step whether its weapon is held, dropped and forbidden, or usable.
 */
using System;
using System.Runtime.CompilerServices;
using Verse;

RuntimeHelpers.RunClassConstructor(typeof(DontDropWeapon.Main).TypeHandle);
var pawn = new Pawn();
pawn.health.MakeDowned();
Show("goes down");
pawn.health.MakeUndowned();
Show("gets up");
pawn.health.MakeDowned();
Show("goes down again");
pawn.guest.SetGuestStatus(true);
Show("taken prisoner");

void Show(string step) => Console.WriteLine(step + ": weapon "
    + (pawn.equipment.Held ? "held" : pawn.equipment.Forbidden ? "dropped, forbidden" : "dropped, usable"));

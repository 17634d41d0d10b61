/*
 * Checks that once Main is loaded, a downed pawn keeps its weapon until it stands, then drops it
 * forbidden, and that a downed pawn taken prisoner drops it unforbidden.
 */
using System.Runtime.CompilerServices;
using DontDropWeapon;
using Verse;
using Xunit;

public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test first forces Main's static setup to
    /// run.
    /// </summary>
    public JobTests() => RuntimeHelpers.RunClassConstructor(typeof(Main).TypeHandle);

    [Fact]
    public void DownedPawnKeepsWeaponUntilItGetsUp()
    {
        var pawn = new Pawn();
        pawn.health.MakeDowned();
        Assert.True(pawn.equipment.Held);
        // A standing pawn is the control, showing dropping still works for a pawn that is not
        // downed.
        var standing = new Pawn();
        standing.DropAndForbidEverything();
        Assert.False(standing.equipment.Held);
        pawn.health.MakeUndowned();
        pawn.DropAndForbidEverything();
        Assert.False(pawn.equipment.Held);
        Assert.True(pawn.equipment.Forbidden);
    }

    [Fact]
    public void DownedPawnTakenPrisonerDropsWeaponUnforbidden()
    {
        var pawn = new Pawn();
        pawn.health.MakeDowned();
        pawn.guest.SetGuestStatus(true);
        Assert.False(pawn.equipment.Held);
        Assert.False(pawn.equipment.Forbidden);
        Assert.False(Main.IsPrisoner);
    }
}

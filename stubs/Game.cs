// Stand-in for the game, a host not rebuilt here: only the members the mod names.
namespace Verse
{
    /// <summary>
    /// Minimal pawn model: both downing and prisoner status go through DropAndForbidEverything,
    /// which here only clears Held and sets Forbidden.
    /// </summary>
    public class StaticConstructorOnStartup : System.Attribute { }

    public class Pawn
    {
        public Pawn_HealthTracker health;
        public Pawn_EquipmentTracker equipment = new Pawn_EquipmentTracker();
        public RimWorld.Pawn_GuestTracker guest;

        public Pawn()
        {
            health = new Pawn_HealthTracker { pawn = this };
            guest = new RimWorld.Pawn_GuestTracker { pawn = this };
        }

        public bool Downed;
        public void DropAndForbidEverything() => equipment.DropAllEquipment(true);
    }

    public class Pawn_HealthTracker
    {
        public Pawn pawn;
        public void MakeDowned() { pawn.Downed = true; pawn.DropAndForbidEverything(); }
        public void MakeUndowned() => pawn.Downed = false;
    }

    public class Pawn_EquipmentTracker
    {
        public bool Held = true, Forbidden;

        public void DropAllEquipment(bool forbid)
        {
            Held = false;
            Forbidden = forbid;
        }
    }
}

namespace RimWorld
{
    public class Pawn_GuestTracker
    {
        public Verse.Pawn pawn;

        public void SetGuestStatus(bool prisoner)
        {
            if (prisoner)
                pawn.DropAndForbidEverything();
        }
    }
}

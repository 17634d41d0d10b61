/*
 * Keeps a downed pawn from dropping and forbidding its gear, using Harmony patches that share two
 * static flags. MakeDowned and MakeUndowned set and clear Downed, and SetGuestStatus holds
 * IsPrisoner for the length of that call. The DropAndForbidEverything prefix reads both flags to
 * decide whether the original runs. The DropAllEquipment prefix reads IsPrisoner to stop items
 * being forbidden.
 */
using Verse;
using RimWorld;
using HarmonyLib;


namespace DontDropWeapon
{
    [StaticConstructorOnStartup]
    public static class Main
    {
        public static bool Downed;
        public static bool IsPrisoner;


        static Main()
        {
            Downed = false;
            IsPrisoner = false;
            var harmony = new Harmony("com.Zallatix.DontDropWeapon.Patch");
            // PatchAll finds every [HarmonyPatch] class in this assembly by reflection.
            harmony.PatchAll(System.Reflection.Assembly.GetExecutingAssembly());
        }

    }

    [HarmonyPatch(typeof(Pawn_HealthTracker), "MakeDowned")]
    class IsDowned
    {
        [HarmonyPrefix]
        static void Prefix()
        {
            // One global flag for all pawns: set when any pawn goes down, cleared when any pawn
            // gets up; DontDrop also checks that the dropping pawn is itself downed.
            Main.Downed = true;
        }
    }

    [HarmonyPatch(typeof(Pawn_HealthTracker), "MakeUndowned")]
    class NotDown
    {
        [HarmonyPostfix]
        static void Postfix()
        {
            Main.Downed = false;
        }
    }

    [HarmonyPatch(typeof(Pawn), nameof(Pawn.DropAndForbidEverything))]
    class DontDrop
    {
        [HarmonyPrefix]
        static bool Prefix(Pawn __instance)
        {
            bool keepinwep = Main.Downed && __instance.Downed && !Main.IsPrisoner;
            // Returning false makes Harmony skip the original, so a downed non-prisoner keeps
            // everything.
            return !keepinwep;
        }
    }

    [HarmonyPatch(typeof(Pawn_GuestTracker), nameof(Pawn_GuestTracker.SetGuestStatus))]
    class isprisoner
    {
        [HarmonyPrefix]
        static void Prefix(bool prisoner)
        {
            // IsPrisoner mirrors the prisoner argument only while SetGuestStatus runs, since the
            // postfix resets it.
            Main.IsPrisoner = prisoner;
        }

        [HarmonyPostfix]
        static void Postfix()
        {
            Main.IsPrisoner = false;
        }
    }

    [HarmonyPatch(typeof(Pawn_EquipmentTracker), nameof(Pawn_EquipmentTracker.DropAllEquipment))]
    class dontforbidprisoneritem
    {
        [HarmonyPrefix]
        static void Prefix(ref bool forbid)
        {
            // forbid is passed by ref, so this changes the argument the original receives.
            if (Main.IsPrisoner)
                forbid = false;
        }


    }








}

/*
 * Applies one hit of damage to an avatar: a random value within the hit's spread, minus the
 * avatar's defense, never less than half a point.
 */
using UnityEngine;
using DeterministicSimulation;

public class BattleFunctions
{
    public const bool LOG = false;

    public static void AvatarReceivedDamage(DeterministicRandom random, Avatar avatar, DamageInfo damage, out fint healthDamage)
    {
        // With initialValue 10 and randomPercent 0.2 the roll is between 8 and 12, and the low end
        // is never below 0.5. A roll of 9 against defense 3 takes 6 from health.
        fint minValue = fint.Max(damage.initialValue * (1 - damage.randomPercent), 0.5);
        fint maxValue = damage.initialValue * (1 + damage.randomPercent);
        fint value = random.NextFint(minValue, maxValue);

        damage.finalValue = value - avatar.Attributes.finalDefense;
        damage.finalValue = fint.Max(damage.finalValue, fint.half);            

        Avatar.UpdateCurrentHealth(avatar, -damage.finalValue);
        healthDamage = damage.finalValue;            
    }

}

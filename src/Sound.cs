using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Quararo
{
    /// <summary>
    /// Sound holds basic functions for playing game audio.
    /// </summary>
    public static class Sound
    {
        public static float timeScalePitch;

        /// <summary>
        /// Variance is in hundredths: 50 gives a pitch in [-0.5, 0.5). The result is not clamped,
        /// so a variance above 100 goes outside XNA's -1..1 pitch range.
        /// </summary>
        public static void playSound(SoundEffect sound, int pitchVariance)
        {
            if(Info.gameVolume)
            sound.Play(Info.volumeLevel, (Main.r.Next(-pitchVariance, pitchVariance)/100f *timeScalePitch), 0);
        }

        public static void playSound(SoundEffect sound, float pitch)
        {
            if (Info.gameVolume)
            sound.Play(Info.volumeLevel, pitch * timeScalePitch, 0);
        }

        /// <summary>
        /// Play the sound with a random pitchVariance (-100 to 100) added to the basePitch.
        /// </summary>
        /// <param name="sound"></param>
        /// <param name="basePitch"></param>
        /// <param name="pitchVariance"></param>
        public static void playSound(SoundEffect sound, float basePitch, int pitchVariance)
        {
            float minusPlusValue = (Main.r.Next(-pitchVariance, pitchVariance) / 100f);
            float generatedPitch = basePitch + minusPlusValue;
            // The clamp runs before scaling by timeScalePitch, so a timeScalePitch above 1 can
            // still push pitch outside -1..1.
            if(generatedPitch > 1)
            {
                generatedPitch = 1;
            }
            if(generatedPitch < -1)
            {
                generatedPitch = -1;
            }

            if (Info.gameVolume)
            {
                sound.Play(Info.volumeLevel, generatedPitch * timeScalePitch, 0);
            }
        }
        /// <summary>
        /// Play the sound with a random pitchVariance (-100 to 100) added to the basePitch and a custom volume input.
        /// </summary>
        /// <param name="sound"></param>
        /// <param name="basePitch"></param>
        /// <param name="variance"></param>
        /// <param name="volume"></param>
        public static void playSound(SoundEffect sound, float basePitch, int variance, float volume)
        {
            float minusPlusValue = (Main.r.Next(-variance, variance) / 100f);
            float generatedPitch = basePitch + minusPlusValue;
            if (generatedPitch > 1)
            {
                generatedPitch = 1;
            }
            if (generatedPitch < -1)
            {
                generatedPitch = -1;
            }

            // This overload uses the volume passed in instead of Info.volumeLevel, but it still
            // respects the mute flag.
            if (Info.gameVolume)
            {
                sound.Play(volume, generatedPitch * timeScalePitch, 0);
            }
        }

    }
}

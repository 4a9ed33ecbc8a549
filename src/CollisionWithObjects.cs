/*
 * Turns a player hit on a roadside prop into knock-over physics, a sound and a score award. When
 * the colliding object is tagged Player, the branch matching this object's own tag makes its
 * Rigidbody non-kinematic, pushes it along its forward axis and plays a clip through AudioScript.
 * Outside FreeModeScene it also adds points to StaticVariables.mScore and writes a label into
 * Score, which TextVanish empties one second later through Invoke. Resetting the tag to Untagged
 * is what stops the same prop from reacting again.
 */
using System;
using UnityEngine;

public class CollisionWithObjects : MonoBehaviour
{
    private AudioScript mAudioScript;
    /// <summary>
    /// Shared label for award messages; every branch writes it and TextVanish empties it, so after
    /// two hits within a second the first pending Invoke can clear the newer message early.
    /// </summary>
    public TextMesh Score;

    void Start()
    {
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
    }

    void OnCollisionEnter(Collision col)
    {
        // Only hits from the Player object count; collisions between props or with anything else
        // do nothing.
        if (col.gameObject.tag == "Player")
        {

            // At most one branch runs per collision, since the object has a single tag and a
            // branch that resets it to Untagged keeps the later checks from matching. Points per
            // tag: Tree, Pallet, Trash, Wall, Hydrants and GassBottle give 5; MailBox, SignBoard,
            // LampPost, Barrier, Barrel, BusStop and Car give 10; Fence and MetalFence give 3;
            // Container gives 15.
            if (tag == "Tree")
            {
                // Turning off kinematic mode lets physics move the prop, so the force below can
                // knock it over.
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
                // The catch rethrows unchanged, so an exception from AddForce still propagates and
                // the sound and scoring steps after it in this branch are skipped.
                try
                {
                    // A force of 200 along the prop's own forward axis, not the player's direction
                    // of travel; with AddForce's default mode the resulting motion depends on the
                    // body's mass.
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                // The sound sits outside the scene check, so it also plays in free mode.
                mAudioScript.playMusic((int)eAudioClips.TREEHIT);

                // Free mode only gets the physics and the sound; scoring and the label are
                // skipped.
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    // For a tree the tag is cleared only outside free mode, so in FreeModeScene it
                    // keeps its tag and reacts again on every later player hit.
                    gameObject.tag = "Untagged";
                    Score.text = "Tree  + 5";

                    // Trees also advance CarCounter on levels 2 and 7, while cars advance it only
                    // on level 4.
                    if (StaticVariables.LevelCounter == 2 || StaticVariables.LevelCounter == 7)
                    {
                        StaticVariables.CarCounter++;
                    }
                    StaticVariables.mScore += 5;
                    // Clears the label one second after this hit by calling TextVanish by name.
                    Invoke("TextVanish", 1);
                }
            }

            // MailBox plays its sound before the push, so the sound is heard even if AddForce
            // throws.
            if (tag == "MailBox")
            {
                mAudioScript.playMusic((int)eAudioClips.WIND);
                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                // Unlike Tree, the tag is cleared in every scene, so even in free mode this prop
                // reacts only to its first player hit.
                gameObject.tag = "Untagged";
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Mail Box  + 10";
                    StaticVariables.mScore += 10;

                    Invoke("TextVanish", 1);
                }
            }

            // SignBoard, LampPost, Barrier and Barrel follow the MailBox pattern: push, sound,
            // unconditional untag and 10 points outside free mode.
            if (tag == "SignBoard")
            {
                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                mAudioScript.playMusic((int)eAudioClips.WIND);
                gameObject.tag = "Untagged";


                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Sign Board  + 10";
                    StaticVariables.mScore += 10;

                    Invoke("TextVanish", 1);
                }

            }

            if (tag == "LampPost")
            {
                mAudioScript.playMusic((int)eAudioClips.WIND);
                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                gameObject.tag = "Untagged";
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Lamp Post  + 10";
                    StaticVariables.mScore += 10;

                    Invoke("TextVanish", 1);
                }
            }

            // Fence and MetalFence differ only in their sound; both show the same "Fence  + 3"
            // label.
            if (tag == "Fence")
            {
                mAudioScript.playMusic((int)eAudioClips.TREEHIT);
                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                gameObject.tag = "Untagged";

                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Fence  + 3";
                    StaticVariables.mScore += 3;
                    Invoke("TextVanish", 1);
                }
            }

            if (tag == "MetalFence")
            {
                mAudioScript.playMusic((int)eAudioClips.METALHIT);
                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                gameObject.tag = "Untagged";

                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Fence  + 3";
                    StaticVariables.mScore += 3;
                    Invoke("TextVanish", 1);
                }
            }

            if (tag == "Barrier")
            {

                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                mAudioScript.playMusic((int)eAudioClips.WIND);
                gameObject.tag = "Untagged";

                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Barrier  + 10";
                    StaticVariables.mScore += 10;
                    Invoke("TextVanish", 1);
                }
            }
            if (tag == "Barrel")
            {
                mAudioScript.playMusic((int)eAudioClips.WIND);
                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                gameObject.tag = "Untagged";
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Barrel  + 10";
                    StaticVariables.mScore += 10;
                    Invoke("TextVanish", 1);
                }
            }

            // Container gives the largest award in this script, 15 points, with its own hit sound.
            if (tag == "Container")
            {
                mAudioScript.playMusic((int)eAudioClips.CONTAINERHIT);
                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                gameObject.tag = "Untagged";
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Container  + 15";
                    StaticVariables.mScore += 15;

                    Invoke("TextVanish", 1);
                }
            }

            // Pallet, Trash, Wall and Hydrants each give 5 points and clear their tag in every
            // scene, as MailBox does.
            if (tag == "Pallet")
            {
                mAudioScript.playMusic((int)eAudioClips.TREEHIT);
                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                gameObject.tag = "Untagged";
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Pallet  + 5";
                    StaticVariables.mScore += 5;
                    Invoke("TextVanish", 1);
                }
            }

            if (tag == "Trash")
            {
                mAudioScript.playMusic((int)eAudioClips.METALHIT);
                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                gameObject.tag = "Untagged";
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Trash  + 5";
                    StaticVariables.mScore += 5;
                    Invoke("TextVanish", 1);
                }
            }

            if (tag == "Wall")
            {
                mAudioScript.playMusic((int)eAudioClips.TREEHIT);
                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                gameObject.tag = "Untagged";
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Wall  + 5";
                    StaticVariables.mScore += 5;
                    Invoke("TextVanish", 1);
                }
            }

            if (tag == "Hydrants")
            {
                mAudioScript.playMusic((int)eAudioClips.WIND);

                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                gameObject.tag = "Untagged";
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    Score.text = "Hydrant  + 5";
                    StaticVariables.mScore += 5;
                    Invoke("TextVanish", 1);
                }
            }

            if (tag == "GassBottle")
            {
                mAudioScript.playMusic((int)eAudioClips.WIND);

                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                // As with Tree, GassBottle is untagged only outside free mode, so in FreeModeScene
                // it keeps reacting to later hits.
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    gameObject.tag = "Untagged";
                    Score.text = "Gass Bottle  + 5";
                    StaticVariables.mScore += 5;
                    Invoke("TextVanish", 1);
                }
            }

            if (tag == "BusStop")
            {
                mAudioScript.playMusic((int)eAudioClips.CONTAINERHIT);
                // BusStop becomes non-kinematic but gets no AddForce call, so any movement comes
                // only from the physics simulation after the contact.
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
                // Its tag, like Tree's, is reset only outside free mode.
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    gameObject.tag = "Untagged";
                    Score.text = "Bus Stop  + 10";
                    StaticVariables.mScore += 10;
                    Invoke("TextVanish", 1);
                }
            }

            if (tag == "Car")
            {
                mAudioScript.playMusic((int)eAudioClips.VEHICLEHIT);

                gameObject.GetComponent<Rigidbody>().isKinematic = false;

                try
                {
                    gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 200);
                }
                catch (Exception)
                {
                    throw;
                }
                // Car keeps its tag in free mode and reacts again on each hit there.
                if (Application.loadedLevelName != "FreeModeScene")
                {
                    gameObject.tag = "Untagged";
                    Score.text = "Car  + 10";
                    // On level 4 each car raises CarCounter once, because the tag reset just
                    // before it stops repeat counts from the same car.
                    if (StaticVariables.LevelCounter == 4)
                    {
                        StaticVariables.CarCounter++;
                    }
                    StaticVariables.mScore += 10;
                    Invoke("TextVanish", 1);
                }
            }
        }
    }


    /// <summary>
    /// Target of every Invoke("TextVanish", 1) above; those calls find it by name, so renaming this
    /// method stops the labels from being cleared.
    /// </summary>
    void TextVanish()
    {

        Score.text = "";
    }
    /// <summary>
    /// Destroys this prop's whole GameObject, which also cancels any pending Invoke on this script.
    /// </summary>
    void DestroyNow()
    {
        Destroy(gameObject);
    }

}

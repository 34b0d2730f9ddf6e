/*
 * Keeps a program-wide registry of named beep sequences and plays them through Console.Beep on a
 * thread of their own. A CSpeakerSheme holds an ordered list of CSpeakerNote entries built with
 * AddNote and AddSleep. Each note classifies itself as Sound, Sleep or None from its frequency and
 * duration, and AddNote and AddSleep drop None entries. AddSheme registers a scheme only if its id
 * is new and it holds at least one sound. PlaySheme looks a scheme up by id and starts its
 * playback, returning at once.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace CYVADEX.App
{
    public static class CSetPeekSounds
    {
        /// <summary>
        /// Single static list for the whole program; ids in it are unique because AddSheme checks
        /// IsShemeExist before adding.
        /// </summary>
        private static List<CSpeakerSheme> pListSpeakerShemes = new List<CSpeakerSheme>();

        public static int CountShemes
        {
            get
            {
                return pListSpeakerShemes.Count;
            }
        }

        /// <summary>
        /// Returns false without adding when the id is already taken or the scheme has no sound
        /// note. A scheme holding only AddSleep(100) counts as empty and is refused.
        /// </summary>
        public static bool AddSheme(CSpeakerSheme pInSpeakerSheme)
        {
            // A null scheme throws NullReferenceException here.
            if (CSetPeekSounds.IsShemeExist(pInSpeakerSheme.IDSheme))
                return false;
            if (pInSpeakerSheme.IsEmpty())
                return false;
            else
            {
                pListSpeakerShemes.Add(pInSpeakerSheme);
                return true;
            }
        }

        public static bool IsShemeExist(string sInIDSheme)
        {
            foreach (CSpeakerSheme _sp in pListSpeakerShemes)
            {
                // Ids compare with ordinal, case-sensitive string equality.
                if (_sp.IDSheme == sInIDSheme)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Plays the first scheme with a matching id and returns without waiting, since Play runs
        /// it on a new thread; an unknown id does nothing.
        /// </summary>
        public static void PlaySheme(string _sIDSheme)
        {
            foreach (CSpeakerSheme _spKit in pListSpeakerShemes)
            {
                if (_spKit.IDSheme == _sIDSheme)
                {
                    _spKit.Play();
                    break;
                }
            }
        }
    }

    public class CSpeakerSheme
    {
        private string sIDSheme = "EMPTY";
        public string IDSheme
        {
            get { return sIDSheme; }
        }

        private List<CSpeakerNote> pListNotesInSheme = new List<CSpeakerNote>();
        /// <summary>
        /// список элементов партитуры
        /// </summary>
        public List<CSpeakerNote> ListNotesInSheme
        {
            // Returns the live list, so entries added through it bypass the None filter in AddNote
            // and AddSleep.
            get { return pListNotesInSheme; }
        }

        public CSpeakerSheme(string sInIDSheme)
        {
            sIDSheme = sInIDSheme;
        }

        /// <summary>
        /// добавить ноту
        /// </summary>
        /// <param name="iInFrequency">частота</param>
        /// <param name="iInDuration">длительность</param>
        public void AddNote(int iInFrequency, int iInDuration)
        {
            CSpeakerNote _note = new CSpeakerNote(iInFrequency, iInDuration);
            // A zero or negative duration makes the note None, so it is dropped. AddNote(440, 0)
            // adds nothing, and AddNote(-5, 200) adds a 200 ms pause because the frequency clamps
            // to 0.
            if (_note.TypeNote != _e_TypeNote.None)
                this.pListNotesInSheme.Add(_note);
        }

        /// <summary>
        /// добавить паузу
        /// </summary>
        /// <param name="iInDuration">длительность в миллисекундах</param>
        public void AddSleep(int iInDuration)
        {
            // AddSleep(0) or a negative duration adds nothing.
            CSpeakerNote _note = new CSpeakerNote(iInDuration);
            if (_note.TypeNote != _e_TypeNote.None)
                this.pListNotesInSheme.Add(_note);
        }

        /// <summary>
        /// очистить список нот
        /// </summary>
        public void Clear()
        {
            this.pListNotesInSheme.Clear();
        }

        /// <summary>
        /// проиграть текущую партитуру
        /// </summary>
        public void Play()
        {
            // Each call starts a new foreground thread (IsBackground is left false). Calling twice
            // plays two copies at once, and the process does not exit until playback ends.
            Thread _threadPlay = new Thread(PlaySheme);
            _threadPlay.Start();
        }

        public void PlaySheme()
        {
            // Changing the note list while this loop runs makes the foreach throw on the playback
            // thread.
            foreach (CSpeakerNote _N in this.pListNotesInSheme)
            {
                if (_N.TypeNote== _e_TypeNote.Sleep)
                    Thread.Sleep(_N.Duration);
                else if (_N.TypeNote == _e_TypeNote.Sound)
                {
                    try
                    {
                        // Console.Beep blocks for the note's duration, and that is what times the
                        // sequence. Values it rejects with ArgumentOutOfRangeException, such as a
                        // frequency outside 37 to 32767 Hz, are skipped silently.
                        Console.Beep(_N.Frequency, _N.Duration);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
            }
        }

        public bool IsEmpty()
        {
            foreach (CSpeakerNote _note in this.pListNotesInSheme)
                if (_note.TypeNote == _e_TypeNote.Sound)
                    return false;
            return true;
        }
    }

    public class CSpeakerNote
    {
        private int iFrequency = 0;
        public int Frequency { get { return iFrequency; } }
        private int iDuration = 0;
        public int Duration { get { return iDuration; } }

        /// <summary>
        /// вычислить тип элемента согласно значениям частоты и продолжительности
        /// </summary>
        public _e_TypeNote TypeNote
        {
            get
            {
                // Duration is tested first: (440, 0) is None, (0, 200) is Sleep, and (440, 200) is
                // Sound.
                if (iDuration <= 0)
                    return _e_TypeNote.None;
                else if (iFrequency <= 0)
                    return _e_TypeNote.Sleep;
                else
                    return _e_TypeNote.Sound;
            }
        }

        /// <summary>
        /// конструктор элемента песни на спикере
        /// </summary>
        /// <param name="iInDuration">длительность паузы в миллисекундах</param>
        public CSpeakerNote(int iInDuration)
        {
            iFrequency = 0;
            iDuration = iInDuration;
            // Negative durations clamp to 0, which makes TypeNote report None.
            if (iDuration < 0)
                iDuration = 0;
        }

        /// <summary>
        /// конструктор элемента песни на спикере
        /// </summary>
        /// <param name="iInFrequency">частота ноты</param>
        /// <param name="iInDuration">длительность ноты в миллисекундах</param>
        public CSpeakerNote(int iInFrequency, int iInDuration)
        {
            iFrequency = iInFrequency;
            // Negative frequencies clamp to 0, which turns a note with a positive duration into a
            // pause.
            if (iFrequency < 0)
                iFrequency = 0;
            iDuration = iInDuration;
            if (iDuration < 0)
                iDuration = 0;
        }
    }

}

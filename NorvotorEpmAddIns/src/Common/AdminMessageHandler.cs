/*
 * Fetches administrator messages for the current instance and language, and shows each active
 * message when its repeat interval has passed. The constructor starts a quarter-hour timer. When
 * the database is connected, it also loads and shows messages at once. Each tick refetches the
 * messages and carries over the last display time of any Id already known. That display time is
 * kept only in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Norvotor.Epm.Addins.WSFacade;

namespace Norvotor.Epm.Addins.Common
{
    class AdminMessageHandler
    {
        private const double OneHour = 3600d;
        private readonly System.Timers.Timer _timer;
        private IEnumerable<Message> _messages;

        public AdminMessageHandler()
        {
            // 3600 * 0.25 * 1000 = 900000 ms, so ticks come every 15 minutes; the timer runs even
            // when not connected, leaving _messages null.
            _timer = new System.Timers.Timer { Interval = OneHour * 0.25d * 1000, Enabled = true };
            _timer.Elapsed += OnTimeEvent;
            if (!EpmApplication.DbConnected) return;
            _messages = GetMessages();
            ShowMessages();
        }

        private void OnTimeEvent(object source, ElapsedEventArgs e)
        {
            if (!EpmApplication.DbConnected) return;
            var newMessages = GetMessages();
            var coll = new List<Message>();
            // Null until the first connected fetch, so every fetched message then counts as new.
            var known = _messages ?? Enumerable.Empty<Message>();

            foreach (var newMessage in newMessages)
            {
                // A known Id keeps its LastDisplayed but takes fresh dates, interval and text; ids
                // no longer returned are dropped.
                var message = known.Where(m => newMessage.Id == m.Id)
                    .Select(m => new Message(m, newMessage))
                    .DefaultIfEmpty(newMessage)
                    .First();
                coll.Add(message);
            }

            _messages = coll;
            ShowMessages();
        }

        private void ShowMessages()
        {
            foreach (var message in _messages)
            {
                if (message.End < DateTime.Now || message.Start > DateTime.Now)
                    continue;

                if (!message.LastDisplayed.HasValue)
                {
                    ShowMessageBox(message);
                    continue;
                }

                // Interval is in hours: with Interval 2 and LastDisplayed 10:00, the message shows
                // again at the first tick from 12:00.
                var nextIntervalto = message.LastDisplayed.Value.AddSeconds((double)message.Interval * OneHour);
                if (nextIntervalto <= DateTime.Now)
                    ShowMessageBox(message);
            }
        }

        private void ShowMessageBox(Message message)
        {
            // Stamped before the box opens, so the next due time counts from the start of display.
            message.LastDisplayed = DateTime.Now;
            Norvotor.Epm.Common.Miscellaneous.ShowInformational(message.Text, message.Title);
        }

        private IEnumerable<Message> GetMessages()
        {
            var result = MSProFacade.GetAdminMessagesByLcId(EpmApplication.InstanceUrl, EpmApplication.LcId);
            return result.Select(m => new Message(m)).ToList();
        }

        private class Message
        {
            public decimal Id;
            public DateTime Start;
            public DateTime End;
            public DateTime? LastDisplayed = null;
            public decimal Interval;
            public string Text;
            public string Title;

            public Message(Message old, Message newM)
            {
                Id = old.Id;
                Interval = newM.Interval;
                LastDisplayed = old.LastDisplayed;
                Start = newM.Start;
                End = newM.End;
                Text = newM.Text;
                Title = newM.Title;
            }

            public Message(Entities.MSPro.AdminMessagesRow m)
            {
                Id = m.MsgId;
                End = m.EndDate;
                Interval = m.Interval;
                LastDisplayed = null;
                Start = m.StartDate;
                Text = m.Message;
                Title = m.Title;
            }
        }
    }
}

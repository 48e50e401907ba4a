/*
 * Records one admin action as a serializable data object: who acted, when, from which IP and what
 * was done. The five-argument constructor sets every field. The four-argument one leaves l_id at
 * zero, for entries whose ID is not known yet.
 */
using System;

namespace renmevanModel
{
    [Serializable]
    public class log
    {
        public log()
        {
        }

        public log(int _LogID, string _LogAdmin, DateTime _LogTime, string _LogIP, string _LogDo)
        {
            this._l_id = _LogID;
            this._l_admin = _LogAdmin;
            this._l_time = _LogTime;
            this._l_ip = _LogIP;
            this._l_done = _LogDo;
        }

        public log(string _LogAdmin, DateTime _LogTime, string _LogIP, string _LogDo)
        {
            this._l_admin = _LogAdmin;
            this._l_time = _LogTime;
            this._l_ip = _LogIP;
            this._l_done = _LogDo;
        }

        private int _l_id;
        
        private string _l_admin;
        /// <summary>
        /// Unlike the other models, the time is a DateTime, so an entry built with the empty
        /// constructor holds DateTime.MinValue here.
        /// </summary>
        private DateTime _l_time;
        private string _l_ip;
        private string _l_done;


        public int l_id
        {
            get { return this._l_id; }
            set { this._l_id = value; }
        }

        public string l_admin
        {
            get { return this._l_admin; }
            set { this._l_admin = value; }
        }

        public DateTime l_time
        {
            get { return this._l_time; }
            set { this._l_time = value; }
        }

        public string l_ip
        {
            get { return this._l_ip; }
            set { this._l_ip = value; }
        }

        public string l_done
        {
            get { return this._l_done; }
            set { this._l_done = value; }
        }

    }
}

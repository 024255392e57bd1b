namespace MELVERIX
{
    public class CutsceneTaskBase
    {
        /// <summary>
        /// The steps a task may be written in, as CutsceneTimeLine.AddTask tests them against the
        /// script's step mask: Normal tasks belong to Body (2), Low ones to Body or The_End (2|4).
        /// </summary>
        public enum TaskPriority
        {
            Low = 6,
            Normal = 2,
        }

        protected CutsceneTimeLine timeLine;
        public float startAt;
        protected float lifeTime;
        protected float _rate;
        protected float _deltaTime;
        public bool isDead;
		public string uniqueName = "Task";
        private bool isStarted = false;

        public float time
        {
            get
            {
                // Without a timeline the elapsed time is 0, and it goes negative while the
                // timeline is before startAt.
                return timeLine == null ? 0f : timeLine.time - startAt;
            }
        }

        public void Process()
        {
            if (!isStarted)
            {
                OnStart();
                isStarted = true;
            }
            // A lifeTime of zero or less reports a rate of 1 at once, so a zero-length task jumps
            // straight to its end state.
            _rate = lifeTime > 0 ? time / lifeTime : 1;
            OnProcess();

            // A task is finished on the first Process call whose elapsed time reaches lifeTime, so
            // a zero-length task starts, processes and finishes in one call.
            if (lifeTime <= time)
            {
                OnFinish();
                isDead = true;
            }
        }

        protected virtual void OnStart()
        {
			// Records the last task started so a script error can name the command it failed
			// after.
			timeLine.debug_lastCommand = uniqueName;
        }
        protected virtual void OnProcess()
        {

        }
        protected virtual void OnFinish()
        {

        }

        public void Stop()
        {
            // isDead is set before OnFinish, so an override sees itself as dead while it cleans
            // up.
            isDead = true;
            OnFinish();
        }

        public virtual bool CheckValid()
        {
            return false;
        }
    }
}

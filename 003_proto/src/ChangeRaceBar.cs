/*
 * Hidden queue bar that counts down a race change. ShowUi is false, and the bar disposes itself
 * from OnTick once elapsed time reaches the total, or when a TimeBarDone event carries its BarId.
 */
using System.Collections.Generic;

public class ChangeRaceBar : BaseTimeBar
    {
        /// <summary>
        /// Returned as Extend, so it becomes part of BarId.
        /// </summary>
        private int _extend;

        public ChangeRaceBar(int extend, int cityid, int seconds, int passSeconds)
            : base(cityid, seconds, passSeconds)
        {
            _extend = extend;
        }

        public override int BuyOrUseId{get{return 0;}}

        protected override bool ShowUi { get { return false; } }

        protected override void OnUpdateProrgessbarData(BaseBar bar) { }
        public override List<CityBuildInfo> BuildInfos { get { return null; } }
        public override string TipContent { get { return string.Empty; } }
        public override int Extend { get { return _extend; } }
        protected override string BarTitle { get { return string.Empty; } }
        protected override string BarContent { get { return UIUsefulTool.FormatTimeStr(Seconds - PassSeds); } }
        public override string Tips { get { return string.Empty; } }
        protected override float CurSliderValue { get { return 1; } }
        public override TimeBarMode BarMode { get { return TimeBarMode.Speed; } }
        public override TimeQueueType Type { get { return TimeQueueType.Change_Race; } }
        public override BarCategory Category { get { return BarCategory.CityGrowth; } }
        public override int Order { get { return 8; } }
        protected override string StrFirstIconSprite { get { return string.Empty; } }
        protected override bool BeShowEffect { get { return false; } }

        protected override void DoCheckBarDone()
        {

        }

        /// <summary>
        /// Dispatches ShootWorldShowOrHide with 2 and then disposes, which also unregisters the bar
        /// from updates and events.
        /// </summary>
        protected override void OnBarFinishedTrigger()
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(CoreEvent.ShootWorldShowOrHide, 2));
            Dispose();
        }
        /// <summary>
        /// Runs after PassSeds changes; disposing here ends the bar without dispatching
        /// ShootWorldShowOrHide.
        /// </summary>
        protected override void OnTick()
        {
            if (PassSeds >= Seconds)
            {
                Dispose();
            }
        }
    }

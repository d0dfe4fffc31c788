/*
 * Gives derived panels a shared lifecycle. Init is an empty hook. Save runs BeforeSave and then
 * AfterSave. Refresh rebuilds the shown data through BuildData. Subclasses override the protected
 * hooks and leave the public entry points alone.
 */
using System.Windows.Forms;

namespace Bid.Bidder.UC
{
    public class UC_Base : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        public UC_Base()
        {
            InitializeComponent();
        }
        public virtual void Init()
        {
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save()
        {
            // The && short-circuits, so AfterSave runs only when BeforeSave returns true. Save
            // reports false as soon as either hook fails.
            return BeforeSave() && AfterSave();
        }

        /// <summary>
        /// 保存前的业务检查，主要执行程序层面的逻辑
        /// </summary>
        /// <returns></returns>
        protected virtual bool BeforeSave()
        { return true; }

        /// <summary>
        /// 保存后的后续操作，主要执行界面层面的操作
        /// </summary>
        /// <returns></returns>
        protected virtual bool AfterSave()
        { return true; }

        /// <summary>
        /// 刷新
        /// </summary>
        public virtual void Refresh()
        {
            // This is declared virtual without override, so it hides Control.Refresh. A call
            // through a UC_Base-typed reference rebuilds the data, while a call through a plain
            // Control reference still only repaints.
            BuildData();
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected virtual void BuildData() { }
    }
}

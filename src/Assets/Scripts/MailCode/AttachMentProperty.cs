/*
 * Plain data holder for one mail attachment: id, name, icon sprite name, count, quality, type and
 * a text field.
 */
namespace MailSystem
{
    public class AttachMentProperty
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public int Num { get; set; }
        public int Quality { get; set; }
        public int Type { get; set; }
        public string Contain { get; set; }

    }
}

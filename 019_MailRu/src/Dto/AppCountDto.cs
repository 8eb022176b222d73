/*
 * Plain data holder with two public integer fields, web and mob_web.
 */
namespace MailRu.Dto
{
    internal class AppCountDto
    {
        public int web;
        public int mob_web;
    }
}

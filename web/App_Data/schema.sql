-- The site's database: the eight tables that the DAL classes read and write, and the rows no page adds.
create table admin_t (a_id integer primary key autoincrement, a_name text, a_cipher text, a_type text);
create table news_t (n_id integer primary key autoincrement, n_title text, n_content text, n_time text, n_author text, n_reader integer default 0, n_key text, n_description text);
create table lc_t (lc_id integer primary key autoincrement, lc_name text, lc_order integer default 0, lc_parent integer default 0, lc_key text, lc_desc text);
create table link_t (l_id integer primary key autoincrement, l_name text, l_url text, l_order integer default 0, l_date text, l_lcid integer, l_rel text, l_opener text, l_audit integer default 0, l_title text, l_tj integer default 0, l_color text);
create table msg_t (m_id integer primary key autoincrement, m_title text, m_content text, m_tel text, m_date text, m_email text, m_qq text, m_user text, m_type text);
create table log_t (l_id integer primary key autoincrement, l_admin text, l_time text, l_ip text, l_done text);
create table seo_t (s_id integer primary key autoincrement, s_name text, s_content text);
create table images_t (i_id integer primary key autoincrement, i_order integer, i_img text, i_alt text, i_title text, i_url text, i_height integer default 300, i_width integer default 960);

insert into seo_t (s_name, s_content) values ('name', '网址导航'), ('title', '网址导航'), ('subtitle', '实用网址大全'), ('desc', '收录常用网站的网址导航。'), ('key', '网址导航,网址大全'), ('url', '/'), ('tplsurl', 'mxztpls/'), ('attachment', 'images/'), ('msgtip', '提交后我们会尽快审核。');
insert into images_t (i_order, i_img, i_alt, i_title, i_url) values (1, 'images/banner/banner1.png', '图片1', '图片1', '/'), (2, 'images/banner/banner2.png', '图片2', '图片2', '/'), (3, 'images/banner/banner3.png', '图片3', '图片3', '/'), (4, 'images/banner/banner4.png', '图片4', '图片4', '/'), (5, 'images/banner/banner5.png', '图片5', '图片5', '/');
-- The super admin: siteadmin, password siteadmin123 (stored as its upper-case MD5).
insert into admin_t (a_name, a_cipher, a_type) values ('siteadmin', '6DAC96D37BE3ACFB78870FB17AA6247A', 's');

-- Oracle tables (database MAXIMOPROGRESS) that ObtenirNodes and the ObtenirCatPou* methods read.
create table cl_t_node (id_node varchar(20) primary key, xgraf float, ygraf float);
create table cl_t_dades_element (ele_id_element varchar(20), car_id_caracteristica integer, valor varchar(50));
create table cat_pou_conservacio (id_cons varchar(20) primary key);
create table cat_pou_graons_material (id_gmat varchar(20) primary key);
create table cat_pou_material (id_pmat varchar(20) primary key);
create table cat_pou_practicable (id_pprac varchar(20) primary key);
create table cat_pou_seccio (id_psec varchar(20) primary key);
create table cat_pou_tapa_material (id_tmat varchar(20) primary key);
create table cat_pou_tapa_seccio (id_tsec varchar(20) primary key);
create table cat_pou_tapa_situacio (id_tsit varchar(20) primary key);
create table cat_pou_tapa_tipus (id_ttip varchar(20) primary key);

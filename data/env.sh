# Source this to run the programs and tests on the data folder that data/make.sh made.
data_root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)/out/data
export MONO_REGISTRY_PATH="$data_root/registry" ODBCSYSINI="$data_root"
